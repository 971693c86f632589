/*
 * Holds one row of a cluster ranking list: three text fields, and beside them the rank, seed key,
 * player name, generation value and anonymity flag, with no behaviour.
 */
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public class UIMilkyWayClusterEntry : MonoBehaviour
{
	[SerializeField]
	public RectTransform entryRt;

	[SerializeField]
	public Text rankText;

	[SerializeField]
	public Text usernameText;

	[SerializeField]
	public Text dysonGenText;

	public int ranking;

	public StringBuilder sb = new StringBuilder();

	public long seedKey;

	public string playerName;

	public long genCap;

	public bool isAnon;
}
