/*
 * Converts between game values and XML attribute or child-element text. The *XMLAttr writers turn
 * a vector or quaternion into a name="a,b,c" fragment with a trailing space, ready to concatenate.
 * They return an empty string for the zero vector or the identity rotation, so default values are
 * left out. The Get* readers parse one attribute of an XmlElement, and their overloads return a
 * default when it is missing or empty. The GetNode* readers do the same for the trimmed text of a
 * child found by XPath. Int readers use the invariant culture and fall back to 0 on bad text,
 * while GetLong and GetNodeFloat throw instead.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Xml;
using UnityEngine;

public static class XMLUtil
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static string Vector3XMLAttr(Vector3 vec, string attr_name)
	{
		string result = null;
		// Only a vector equal to Vector3.zero is skipped; otherwise each component is rounded to
		// two places, so (1.234, 0, 5) is written as 1.23, 0 and 5.
		if (Equals(Vector3.zero, vec))
		{
			result = "";
		}
		else
		{
			result = $"{attr_name}=\"{Math.Round(vec.x, 2).ToString(CultureInfo.InvariantCulture)},{Math.Round(vec.y, 2).ToString(CultureInfo.InvariantCulture)},{Math.Round(vec.z, 2).ToString(CultureInfo.InvariantCulture)}\" ";
		}
		return result;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static string Vector4XMLAttr(Vector4 vec, string attr_name)
	{
		string result = null;
		if (Equals(Vector4.zero, vec))
		{
			result = "";
		}
		else
		{
			result = $"{attr_name}=\"{Math.Round(vec.x, 2).ToString(CultureInfo.InvariantCulture)},{Math.Round(vec.y, 2).ToString(CultureInfo.InvariantCulture)},{Math.Round(vec.z, 2).ToString(CultureInfo.InvariantCulture)},{Math.Round(vec.w, 2).ToString(CultureInfo.InvariantCulture)}\" ";
		}
		return result;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static string QuaternionXMLAttr(Quaternion q, string attr_name)
	{
		string result = null;
		// Identity is omitted and components keep five decimal places; GetQuaternion returns
		// identity for a missing attribute, so the pair round-trips that default.
		if (Equals(Quaternion.identity, q))
		{
			result = "";
		}
		else
		{
			result = $"{attr_name}=\"{Math.Round(q.x, 5).ToString(CultureInfo.InvariantCulture)},{Math.Round(q.y, 5).ToString(CultureInfo.InvariantCulture)},{Math.Round(q.z, 5).ToString(CultureInfo.InvariantCulture)},{Math.Round(q.w, 5).ToString(CultureInfo.InvariantCulture)}\" ";
		}
		return result;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static Vector2 GetVector2(XmlElement xmlelem, string attr_name)
	{
		// Only the first two parsed values are used, and this overload has no fallback for a
		// missing attribute.
		float[] array = VFEncoding.ParseFloats(xmlelem.GetAttribute(attr_name));
		Vector2 result;
		result = new Vector2(array[0], array[1]);
		return result;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static Vector2 GetVector2(XmlElement xmlelem, string attr_name, Vector2 default_value)
	{
		string attribute = xmlelem.GetAttribute(attr_name);
		// GetAttribute returns an empty string for an absent attribute, so this one check covers
		// both absent and blank values.
		if (string.IsNullOrEmpty(attribute))
		{
			return default_value;
		}
		float[] array = VFEncoding.ParseFloats(attribute);
		Vector2 result;
		result = new Vector2(array[0], array[1]);
		return result;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static Vector3 GetVector3(XmlElement xmlelem, string attr_name)
	{
		// Parsed values beyond the third are ignored.
		float[] array = VFEncoding.ParseFloats(xmlelem.GetAttribute(attr_name));
		Vector3 result;
		result = new Vector3(array[0], array[1], array[2]);
		return result;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static Vector3 GetVector3(XmlElement xmlelem, string attr_name, Vector3 default_value)
	{
		string attribute = xmlelem.GetAttribute(attr_name);
		if (string.IsNullOrEmpty(attribute))
		{
			return default_value;
		}
		float[] array = VFEncoding.ParseFloats(attribute);
		Vector3 result;
		result = new Vector3(array[0], array[1], array[2]);
		return result;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static Vector4 GetVector4(XmlElement xmlelem, string attr_name)
	{
		float[] array = VFEncoding.ParseFloats(xmlelem.GetAttribute(attr_name));
		Vector4 result;
		result = new Vector4(array[0], array[1], array[2], array[3]);
		return result;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static Vector4 GetVector4(XmlElement xmlelem, string attr_name, Vector4 default_value)
	{
		string attribute = xmlelem.GetAttribute(attr_name);
		if (string.IsNullOrEmpty(attribute))
		{
			return default_value;
		}
		float[] array = VFEncoding.ParseFloats(attribute);
		Vector4 result;
		result = new Vector4(array[0], array[1], array[2], array[3]);
		return result;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static Quaternion GetQuaternion(XmlElement xmlelem, string attr_name)
	{
		string attribute = xmlelem.GetAttribute(attr_name);
		if (string.IsNullOrEmpty(attribute))
		{
			return Quaternion.identity;
		}
		float[] array = VFEncoding.ParseFloats(attribute);
		Quaternion result;
		result = new Quaternion(array[0], array[1], array[2], array[3]);
		return result;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static float GetFloat(XmlElement xmlelem, string attr)
	{
		// No empty-attribute check here, unlike the overload that takes default_value.
		return VFEncoding.FastParseFloat(xmlelem.GetAttribute(attr));
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static float GetFloat(XmlElement xmlelem, string attr, float default_value)
	{
		string attribute = xmlelem.GetAttribute(attr);
		if (string.IsNullOrEmpty(attribute))
		{
			return default_value;
		}
		return VFEncoding.FastParseFloat(attribute);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static long GetLong(XmlElement xmlelem, string attr)
	{
		string attribute = xmlelem.GetAttribute(attr);
		if (string.IsNullOrEmpty(attribute))
		{
			return 0L;
		}
		// long.Parse uses the current culture and throws on non-numeric text, unlike the int
		// readers, which return 0.
		return long.Parse(attribute);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static long GetLong(XmlElement xmlelem, string attr, long default_value)
	{
		string attribute = xmlelem.GetAttribute(attr);
		if (string.IsNullOrEmpty(attribute))
		{
			return default_value;
		}
		return long.Parse(attribute);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static int GetID(XmlElement xmlelem)
	{
		// Lower-case "id" wins; "ID" is read only when "id" is missing or empty.
		string text = xmlelem.GetAttribute("id");
		if (string.IsNullOrEmpty(text))
		{
			text = xmlelem.GetAttribute("ID");
		}
		if (string.IsNullOrEmpty(text))
		{
			return 0;
		}
		IFormatProvider provider = CultureInfo.InvariantCulture;
		int result;
		// On failure TryParse sets result to 0, so a malformed id reads the same as a missing one.
		int.TryParse(text, NumberStyles.Integer, provider, out result);
		return result;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static int GetInt(XmlElement xmlelem, string attr)
	{
		string attribute = xmlelem.GetAttribute(attr);
		if (string.IsNullOrEmpty(attribute))
		{
			return 0;
		}
		IFormatProvider provider = CultureInfo.InvariantCulture;
		int result;
		int.TryParse(attribute, NumberStyles.Integer, provider, out result);
		return result;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static int GetInt(XmlElement xmlelem, string attr, int default_value)
	{
		string attribute = xmlelem.GetAttribute(attr);
		if (string.IsNullOrEmpty(attribute))
		{
			return default_value;
		}
		IFormatProvider provider = CultureInfo.InvariantCulture;
		int result;
		// A present but unparsable value yields 0, not default_value; for example "abc" with
		// default 5 returns 0.
		int.TryParse(attribute, NumberStyles.Integer, provider, out result);
		return result;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static bool GetBool(XmlElement xmlelem, string attr, bool default_value)
	{
		string attribute = xmlelem.GetAttribute(attr);
		if (string.IsNullOrEmpty(attribute))
		{
			return default_value;
		}
		// Only "false" or "f" in any letter case read as false; every other non-empty text,
		// including "0" or "no", reads as true.
		if (attribute.Equals("false", StringComparison.OrdinalIgnoreCase) || attribute.Equals("f", StringComparison.OrdinalIgnoreCase))
		{
			return false;
		}
		return true;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static string GetString(XmlElement xmlelem, string attr)
	{
		return xmlelem.GetAttribute(attr);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static string GetString(XmlElement xmlelem, string attr, string default_value)
	{
		// An explicitly blank attribute also counts as missing and gets default_value.
		string attribute = xmlelem.GetAttribute(attr);
		if (string.IsNullOrEmpty(attribute))
		{
			return default_value;
		}
		return attribute;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void AddLine(ref string dest, string line)
	{
		// No separator is inserted, so the caller puts any newline in line; a null dest simply
		// becomes line.
		if (string.IsNullOrEmpty(dest))
		{
			dest = line;
		}
		else
		{
			dest += line;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static string GetNodeString(XmlElement e, string name)
	{
		// name is an XPath expression evaluated relative to e, and only the first matching node is
		// used.
		XmlNode xmlNode = e.SelectSingleNode(name);
		if (xmlNode != null)
		{
			// Whitespace from indented XML is trimmed; null, not an empty string, signals a
			// missing node.
			return xmlNode.InnerText.Trim();
		}
		return null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static int GetNodeInt32(XmlElement e, string name)
	{
		string nodeString = XMLUtil.GetNodeString(e, name);
		if (!string.IsNullOrEmpty(nodeString))
		{
			IFormatProvider provider = CultureInfo.InvariantCulture;
			int result;
			// Missing, empty or unparsable text all yield 0.
			int.TryParse(nodeString, NumberStyles.Integer, provider, out result);
			return result;
		}
		return 0;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static float GetNodeFloat(XmlElement e, string name)
	{
		string nodeString = XMLUtil.GetNodeString(e, name);
		if (!string.IsNullOrEmpty(nodeString))
		{
			IFormatProvider provider = CultureInfo.InvariantCulture;
			float result;
			// Unlike GetNodeInt32, malformed text makes float.Parse throw rather than returning 0.
			result = float.Parse(nodeString, NumberStyles.Float, provider);
			return result;
		}
		return 0f;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static bool GetNodeBool(XmlElement e, string name)
	{
		string b = XMLUtil.GetNodeString(e, name);
		// A missing node gives null, which never compares equal to "true", so the result is false;
		// unlike GetBool, only "true" in any case counts.
		return string.Compare(b, "true", StringComparison.OrdinalIgnoreCase) == 0;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static List<int> GetNodeInt32List(XmlElement e, string tag)
	{
		XmlNodeList xmlNodeList = e.SelectNodes(tag);
		List<int> list;
		list = new List<int>();
		foreach (object obj in xmlNodeList)
		{
			XmlElement xmlElement = (XmlElement)obj;
			string innerText = xmlElement.InnerText;
			// Empty elements are skipped, but unparsable text is added as 0, so list indexes can
			// differ from element positions.
			if (!string.IsNullOrEmpty(innerText))
			{
				int num;
				int.TryParse(innerText, NumberStyles.Integer, CultureInfo.InvariantCulture, out num);
				list.Add(num);
			}
		}
		return list;
	}
}
