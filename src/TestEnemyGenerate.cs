using UnityEngine;

public class TestEnemyGenerate : MonoBehaviour
{
    public VectorLF3 newPos;
    public Quaternion newRot;
    public int newProtoId;
    public int newAstroId;
    public float newAstroRadius;
    public bool markPos;
    public bool createAstro;
    public bool createEnemy;

    // Start is called before the first frame update
    public void Start()
    {
    }

    // Update is called once per frame
    public void Update()
    {
    }
}
