/*
 * Holds a reform index, a disable size and a set flag. Assert is aliased to
 * UnityEngine.Assertions.Assert.
 */
using UnityEngine;
using Assert = UnityEngine.Assertions.Assert;

public class TestReform : MonoBehaviour
{
    public int reformIndex;
    public int disableSize;
    public bool setDisable;
}
