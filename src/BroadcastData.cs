/*
 * Data-only record for one broadcast: vocal, timing, location, position and display flags, with no
 * methods.
 */
using UnityEngine;
public class BroadcastData {
  public EBroadcastVocal vocal;
  public int context;
  public int duration;
  public int lifeTime;
  public int factoryIndex;
  public int astroId;
  public int count;
  public Vector3 lpos;
  public bool hovered;
  public bool focused;
  public bool hidden;
  public int vocalCount;
}
