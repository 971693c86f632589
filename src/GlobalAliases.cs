// Other names under which the editor files call the sphere editor's classes: each points at the class that holds it.
global using DSESelection = DESelection;
global using DysonLayer = DysonSphereLayer;
global using DysonEditor = UIDysonEditor;
