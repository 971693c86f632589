/// <summary>
/// Kinds of building, numbered from 0 upward in declaration order starting at None, with Other
/// fixed at 99.
/// </summary>
public enum BuildingType
{
    None,
    Miner,
    Splitter,
    Storage,
    Tank,
    Assembler,
    Inserter,
    Ejector,
    Lab,
    Station,
    Dispenser,
    Turret,
    Gamma,
    Exchanger,
    Belt,
    Monitor,
    Silo,
    ArtifacialStar,
    BattleBase,
    Geothermal,
    Marker,
    Other = 99
}
