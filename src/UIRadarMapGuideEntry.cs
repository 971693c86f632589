/*
 * Positions and styles one marker on the radar map in each late update. The marker's rpos is
 * projected through mapCam, its distance from hpos sets its scale and alpha, and its offset is
 * rotated into the camera's frame and scaled by t. The marker is then turned toward that offset.
 * guideType then picks the sprite, tint, size and placement. Set stores the type and position;
 * parent, mapCam and objId are filled in by the map that creates the entry.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

public class UIRadarMapGuideEntry : ManualBehaviour
{
	[SerializeField] public UIZS_RadarMap parent;
    [SerializeField] public RectTransform rectTrans;
    [SerializeField] public Image markIcon;
	[SerializeField] public Sprite arrowSprite;
	[SerializeField] public Sprite baseSprite;
	[SerializeField] public Sprite hiveSprite;
	[SerializeField] public Sprite tinderSprite;

	[NonSerialized] public ERadarMapGuideType guideType;
    [NonSerialized] public int objId;
    [NonSerialized] public int itemId;
    /// <summary>
    /// Position in mapCam world space, as given to Set.
    /// </summary>
    [NonSerialized] public Vector3 rpos;

	public Camera mapCam;
	
	public float parentWidth;

	public float maxDist;

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Set(ERadarMapGuideType _guideType, Vector3 _rpos)
    {
		guideType = _guideType;
		rpos = _rpos;
    }

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void _OnOpen()
	{
		// Reassigned on every open, so any serialized value is replaced.
		parentWidth = 298.2941f;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void _OnClose()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void _OnLateUpdate()
	{
		#region var t

		// Distance of the camera's local z from 96. A camera at z 46 gives 50, so t = 298.2941 /
		// 100, about 2.98.
		maxDist = Mathf.Abs(mapCam.transform.localPosition.z - 96);

		var t = parentWidth / (maxDist * 2);
		
		var q = Quaternion.Inverse(mapCam.transform.rotation);
		
		var spos = mapCam.WorldToScreenPoint(rpos);
		// A negative screen z means the point is behind the camera. The flag is read before z is
		// zeroed.
		var behind = spos.z < 0f;
		spos.z = 0;
		var hpos = new Vector3(0.5f, 0.5f, 0f);
		
		// Scale rises from 0 at a distance of 19t from hpos to 1 at 19.03t. With t = 2 that is 0
		// at 38 and 1 at 38.06.
		var item = Mathf.Clamp((Vector3.Distance(spos, hpos) - (19 * t)) / (0.03f * t), 0f, 1f);
		rectTrans.localScale = new Vector3(item, item, 0f);
		
		// Alpha uses the same ratio but unclamped, so it can go below 0 or above 1.
		markIcon.color = new Color(1f, 1f, 1f, (Vector3.Distance(spos, hpos) - (19 * t)) / (0.03f * t));
		
		if (behind)
        {
			// Points behind the camera are mirrored so they appear on the opposite side.
			spos *= -1;
        }

		// The offset from hpos is doubled, rotated by the inverse of the camera rotation and
		// scaled by t.
		spos = VectorUtils.Take_XY((q * ((spos - hpos) * 2)) * t);

		#endregion

		// Within t of the centre the marker keeps its previous rotation.
		if(Vector3.Distance(spos, Vector3.zero) > 1 * t)
        {
			// Angle measured from straight up, so the marker points along its offset.
			rectTrans.localRotation = Quaternion.Euler(0, 0, Vector2.SignedAngle(Vector2.up, spos));
		}
		
        if (guideType == ERadarMapGuideType.DFBase)
        {
            // An objId beyond the base count leaves the entry unchanged this frame.
            if (GameMain.galaxy.astrosFactory.MatrixServer_baseTotalCount <= objId)
            {
                return;
            }
            Vector3 vector = GameMain.galaxy.VectorLigthBetweenStars2Trans(GameMain.localStar.id, GameMain.galaxy.astrosFactory.MatrixServer_baseStarId[objId]);
            guideType = ERadarMapGuideType.DFBase;
            // Scale grows with distance from hpos: 0 at 2t, 1 at 10t.
            var d = (Vector3.Distance(spos, hpos) - (2 * t)) / (8f * t);
            markIcon.sprite = baseSprite;
            rectTrans.localScale = new Vector3(d, d, 0);
            rectTrans.localRotation = Quaternion.identity;
            markIcon.color = new Color(1f, 1f, 1f, 0.8f);
            this.rectTrans.anchoredPosition = vector * 0.00015f * t;
        }
		else if (guideType == ERadarMapGuideType.DFHive)
		{
			// The entry at sibling index 2 gets the red arrow. Every other hive entry gets the
			// hive sprite with its rotation reset; both are shifted 20 to the left.
			if(transform.GetSiblingIndex() == 2)
            {
				markIcon.sprite = arrowSprite;
				markIcon.color = new Color(1f, 0.1f, 0.1f, 1f);
				markIcon.rectTransform.localScale = new Vector3(16f, 16f, 1f);
				rectTrans.localScale = new Vector3(1f, 1f, 1f);
				rectTrans.localPosition = new Vector3(spos.x - 20f, spos.y, 1f);
			}
			else
            {
				markIcon.sprite = hiveSprite;
				markIcon.color = new Color(1f, 0.2f, 0.1f, 0.8f);
				markIcon.rectTransform.localScale = new Vector3(13f, 13f, 1f);
				rectTrans.localRotation = Quaternion.identity;
				rectTrans.localPosition = new Vector3(spos.x - 20f, spos.y, 1f);
			}
		}
		else if (guideType == ERadarMapGuideType.DFTinder)
		{
			markIcon.sprite = tinderSprite;
			markIcon.color = new Color(1f, 0.1f, 0.1f, 1f);
			markIcon.rectTransform.localScale = new Vector3(17f, 17f, 1f);
			rectTrans.localPosition = new Vector3(spos.x - 20f, spos.y, 1f);
		}
	}
    
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnObjectChange()
	{
	}
}
