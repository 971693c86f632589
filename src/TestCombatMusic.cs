using UnityEngine;

public class TestCombatMusic : MonoBehaviour
{
    public AudioSource normal;
    public AudioSource[] audios;
    public float cuePoint0 = 28.4f;
    public float cuePoint1 = 143.05f;
    public float bpm = 132f;
    public int cursor;
    public float volm = 0.4f;
    public float volc;
    public float[] vols;
    public float timec;
    public float combatCoef;
    public float combatTarget;
    public bool ending;
    public float ending_r = 1;

    // Start is called before the first frame update
    public void Start()
    {
    }

    // Update is called once per frame
    public void Update()
    {
    }

    public void OnGUI()
    {
    }
}
