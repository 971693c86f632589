/*
 * Holds controller, factory, player and build menu references, an auto-reconstruct flag and a last
 * category index.
 */
using UnityEngine;

public class TestReconstruct : MonoBehaviour
{
    public PlayerController controller;
    public PlanetFactory factory;
    public Player player;
    public bool isAutoReConstruct;
    public UIBuildMenu buildMenu;
    public int lastCategory;
}
