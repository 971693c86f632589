/*
 * On every game tick, walks all stars and reports out-of-range mass and resource values. It then
 * clamps mass, resource coefficient, radius, color and brightness, recomputes luminosity from mass
 * with a piecewise formula, and reports a negative result. It also reports mass values that
 * require a galaxy-area change in 64- or 128-star galaxies. Finally it checks each planet's miner
 * pool for ids at or past the cursor, forced acceleration mode and non-positive speed, and
 * rewrites some miner ids in place.
 */
using System.Runtime.CompilerServices;

public class ABN_StarValue : AbnormalityDeterminator {

    public enum EStarValueAbnormality
    {
        MassAbnormal,
        LuminoAbnormal
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void OnGameTick(long time) {
        for(int i = 0;i < GameMain.galaxy.stars.Length;i++) {
            StarData starData = GameMain.galaxy.stars[i];
            if(starData == null) continue;

            if(starData.mass <= 0.01) Error(EAbnormality.StarMassInvalid);
            // A mass at or below 0.001 also passes the 0.01 test, so it reports both errors.
            if(starData.mass <= 0.001) Error(EAbnormality.StarMassTooBig);

            if(starData.resourceCoef <= 0.0) Error(EAbnormality.StarResourceInvalid);

            // The clamp comes after the checks, and its minimums (mass 0.015, resourceCoef 10) sit
            // above every threshold tested above. A star therefore reports these errors only while
            // its values are still unclamped.
            starData.mass = UnityEngine.Mathf.Clamp((float)starData.mass, 0.015f, 70f);
            starData.resourceCoef = UnityEngine.Mathf.Clamp(starData.resourceCoef, 10, 10000);

            // and shader default setup
            starData.radius = UnityEngine.Mathf.Clamp((float)starData.radius, 0.1f, 0.75f);
            starData.color = new UnityEngine.Color(UnityEngine.Mathf.Clamp(starData.color.r, 0f, 1f), 
                UnityEngine.Mathf.Clamp(starData.color.g, 0f, 1f), 
                UnityEngine.Mathf.Clamp(starData.color.b, 0f, 1f));
            starData.brightness = UnityEngine.Mathf.Clamp((float)starData.brightness, 1f, 3f);
            // Luminosity is reset and then set by the branch that matches the clamped mass. For
            // example, mass 1.0 takes the below-12 branch: Log(1) is 0 and 7^0 is 1, so luminosity
            // becomes 60000.
            starData.luminosity = 1.0;

            // check luminosity calculation
            if(starData.mass <= 5E-08)
                starData.luminosity = -5.0;
            if(starData.mass <= 6E-11)
                starData.luminosity = -10.0;
            else if (starData.mass < 1E-10)
                starData.luminosity = (int)(5.0 + (-10.0 - 5.0) * starData.mass / 1E-10);
            else if (starData.mass < 2.125E-3) 
                starData.luminosity = System.Math.Pow(2.4, System.Math.Log(starData.mass, 5.033165) * 83) * -115.0;
            else if (starData.mass < 0.33) 
                starData.luminosity = System.Math.Pow(2.8, System.Math.Log(starData.mass, 0.65) * 19) * 6620.0;
            else if (starData.mass < 12.0) 
                starData.luminosity = System.Math.Pow(7, System.Math.Log(starData.mass, 3.3966378) * 3.4) * 60000.0;
            else 
                starData.luminosity = System.Math.Min(System.Math.Pow(8.5, System.Math.Log(starData.mass, 5.6298447) * 1.9) * 450000.0, int.MaxValue);

            if(starData.luminosity < 0.0) Error(EAbnormality.StarLuminoInvalid);

            // and check galaxy area
            if((starData.mass <= 6E-11) && starData.galaxy.starCount == 64) Error(EAbnormality.GalaxyAreaNeedChange);
            if((starData.mass <= 5E-08) && starData.galaxy.starCount == 128) Error(EAbnormality.GalaxyAreaNeedChange);

            // miner id check
            if(starData.planets != null) {
                int minerCount = starData.planets.Length;
                for(int j = 0;j < starData.planets.Length;j++) {
                    PlanetData planetData = starData.planets[j];
                    if(planetData == null || planetData.factory == null || planetData.factory.factorySystem == null || 
                        planetData.factory.factorySystem.minerPool == null) continue;

                    for(int k = 0;k < planetData.factory.factorySystem.minerPool.Length;k++) {
                        MinerComponent minerComponent = planetData.factory.factorySystem.minerPool[k];

                        // The repair walks slots from 1 while each slot's id equals k, the pool
                        // index under check, and sets that id to k + 1. It stops at the first slot
                        // that differs.
                        if(minerComponent.id >= planetData.factory.factorySystem.minerCursor) {
                            Error(EAbnormality.PlanetMinerComponentError, star:starData, planet:planetData);

                            // REPAIR
                            for(int l = 1;l < planetData.factory.factorySystem.minerCursor;l++) {
                                if(planetData.factory.factorySystem.minerPool[l].id == k)
                                    planetData.factory.factorySystem.minerPool[l].id = k + 1;
                                else
                                    break;
                            }
                        }
                        
                        if(minerComponent.forceAccMode == true) {
                            Error(EAbnormality.PlanetMinerComponentError, star:starData, planet:planetData);
                            minerComponent.forceAccMode = false;
                        }
          
                        // A non-positive speed is only reported; nothing is changed.
                        if(minerComponent.speed <= 0)
                            Error(EAbnormality.PlanetMinerComponentError, star:starData, planet:planetData);
                    }
                }
            }
        }
    }
}
