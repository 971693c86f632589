/*
 * Holds public fields for a user and seed identity, Dyson sphere totals, server address and
 * endpoint strings, timeouts, success and failure counts and an HttpManager reference. The class
 * has no methods.
 */
using DSPWeb;
using UnityEngine;
using UnityEngine.UI;

public class TestHttp : MonoBehaviour
{
    public ulong userId;
    public string userName;
    public long seedKey;
    public ulong generatingCapacity;
    public long totalItemSailProduct;
    public long totalSailOnSwarm;
    public long totalNodeOnLayer;
    public long totalCellOnLayer;
    public long totalSailLaunchToDysonSphere;
    public long totalFrameOnLayer;
    public long totalStructureOnLayer;
    public int dysonSphereCount;
    public string address;
    /// <summary>
    /// The port is held as a string, not a number, so nothing here checks its range.
    /// </summary>
    public string port;
    public string saveUri;
    public string getPageUri;
    public string downLoadUri;
    public string topTenUri;
    public string downLoadFilePath;
    public int responseTimeOut;
    public int fmaxTimeOut;
    public int successNum;
    public int failNum;
    public HttpManager manager;
    /// <summary>
    /// idInc and seedInc have the same unsigned and signed 64-bit types as userId and seedKey.
    /// </summary>
    public ulong idInc;
    public long seedInc;
    public bool updateReq;
    public Transform cube;
}
