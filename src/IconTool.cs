/*
 * Component that runs in edit mode and keeps a list of icon descriptions. Each description has a
 * name, id, path and texture, read, write and reset flags, and colour, alpha, emission and
 * gradient values. ExecuteInEditMode lets the component's Unity callbacks run outside play mode.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[ExecuteInEditMode]
public class IconTool : MonoBehaviour
{
	/// <summary>
	/// Serializable, so the icon list can be edited in the inspector and saved with the component.
	/// </summary>
	[Serializable]
	public class IconDesc
	{
		public string name;

		public bool read;

		public bool write;

		public bool reset;

		public int id;

		public string path;

		public Texture2D texture;

		public Color bgColor;

		public float metallic;

		public float smoothness;

		public float solidAlpha;

		public float iconAlpha;

		public float iconVari;

		public Color solidEmission;

		public Color iconEmission;

		public float liquidity;

		public Color keyColor0;

		public Color keyColor1;

		public Color keyColor2;

		public Gradient gradient0;

		public Gradient gradient1;

		public Gradient gradient2;

		public Gradient gradient3;

		public Gradient gradient4;

		public Gradient gradient5;
	}

	public List<IconDesc> icons;
}
