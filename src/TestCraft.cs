using UnityEngine;
using UnityEngine.UI;

public class TestCraft : MonoBehaviour
{
    public int createProtoId;
    public int connFleetId;
    public int parentVehicleCraftId;
    public int port;
    public bool createUnit;
    public bool createUnits;
    public bool createFleet;
    public bool createVehicle;
    public bool createCreationPart;
    public bool cancelOrder;
    public bool showHatred;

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
