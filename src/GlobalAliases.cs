// Other names under which the editor files call the sphere editor's classes: each points at the class that holds it.
global using DSESelection = DESelection;
global using DysonLayer = DysonSphereLayer;
global using DysonEditor = UIDysonEditor;
// The field generator window names the planet's field and its generators also so.
global using ATField = PlanetATField;
global using ATFieldGenerator = FieldGeneratorComponent;
// The skill sounds name the kinds of skill target so.
global using ESkillTargetType = ETargetType;

// The dispenser route list names the planet's transport so.
global using TransportComponent = PlanetTransport;
