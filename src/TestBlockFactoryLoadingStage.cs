using UnityEngine;

public class TestBlockFactoryLoadingStage : MonoBehaviour
{
    public int maxFactoryLoadingStage;

    // Start is called before the first frame update
    public void Start()
    {
    }

    // Update is called once per frame
    public void Update()
    {

    }
}
