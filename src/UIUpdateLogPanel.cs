/*
 * Shows the update log: a row of major-version buttons, the chosen version's posters with paging
 * dots, and its log text as one Text per line. On open it builds the buttons, highlights
 * selectedVersion, loads posters and text, and sizes the scroll content to posterWidth × 443. A
 * version click rebuilds posters and text for that version and resets paging. ReadUpdateLog picks
 * the file through LocateLogFilename, puts a title built from the version in front, trims the
 * body, and collects poster paths from lines starting with "poster ". posterImages, pageDots and
 * logTexts are destroyed before each rebuild and on close.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Text = UnityEngine.UI.Text;
using Random = UnityEngine.Random;
using Image = UnityEngine.UI.Image;
using System.Runtime.CompilerServices;
using GALRIDOR;

public class UIUpdateLogPanel : ManualBehaviour
{
	[SerializeField] public RectTransform versionListGroup;
	[SerializeField] public UIButton versionListButtonPrefab;
	/// <summary>
	/// Each array is filled by its own Create method with a different click handler; open and close
	/// use only versionListButtons0.
	/// </summary>
	public UIButton[] versionListButtons0;
	public UIButton[] versionListButtons1;
	public UIButton[] versionListButtons2;
	[SerializeField] public ScrollRect scrollRect;
	[SerializeField] public RectTransform scrollContentGroup;
	[SerializeField] public RectTransform posterGroup;
	[SerializeField] public RectTransform textGroup;
	
	[SerializeField] public RectTransform pageControlGroup;
	[SerializeField] public CanvasGroup pageControlCanvas;
	[SerializeField] public RectTransform pageDotsGroup;
	[SerializeField] public UIButton pageControlTrigger;
	[SerializeField] public UIButton leftPageControl;
	[SerializeField] public UIButton rightPageControl;
	[SerializeField] public UIButton pageDotPrefab;

	[SerializeField] public RectTransform posterMaskGroup;
	[SerializeField] public RectTransform posterScrollGroup;
	[SerializeField] public RawImage posterImagePrefab;

	public RawImage[] posterImages;
	public Texture2D[] posterTextures;
	
	public UIButton[] pageDots;

	[SerializeField] public Text versionTitleText;
	[SerializeField] public Text logTextPrefab;
	[SerializeField] public UIButton copyButton;

	public Text[] logTexts;
	
	public List<VersionInfo> versionsList;
	public List<Version> majorVersionsList;
	/// <summary>
	/// Starts as the last entry of majorVersionsList, so majorVersionsList must not be empty at
	/// creation.
	/// </summary>
	public Version selectedVersion;

	public List<string> selectedPosterPaths;

	/// <summary>
	/// Index into posterImages of the poster in view.
	/// </summary>
	[SerializeField] public int posterPage;

	/// <summary>
	/// 310 per poster, or 310 when there are none.
	/// </summary>
	public int posterWidth;

	public float posterX;
	
	/// <summary>
	/// Set to 4 by every UpdatePageControl call.
	/// </summary>
	public float posterAutoTime;

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void _OnCreate()
	{
		versionsList = UpdateLog.versions;
		majorVersionsList = UpdateLog.majorVersions;
		selectedVersion = majorVersionsList[majorVersionsList.Count - 1];
	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void _OnDestroy()
    {
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void _OnRegEvent()
	{
	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void _OnUnregEvent()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void _OnOpen()
	{
		// Each open starts scrolled fully to the left.
		scrollRect.horizontalNormalizedPosition = 0;
		CreateVersionListButtons0();
		UpdateVersionListButtonHighlight();
		CreateLogPosters();
		CreateLogTexts(ReadUpdateLog(selectedVersion, LocalizeStringSO.SystemLanguage, false, null));
		scrollRect.content.sizeDelta = new Vector2(posterWidth, 443);

		// The page controls start transparent.
		pageControlCanvas.alpha = 0;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void _OnClose()
	{
		DestroyAllVersionListButtons();
		DestroyLogPosters();
		DestroyLogTexts();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void _OnUpdate()
	{
		if (VFInput.escape)
		{
			// Escape closes the panel before the scroll damping below runs.
			base._Close();
			return;
		}
		{
			// Vertical scroll speed moves 30 toward zero each frame without crossing it: −100
			// becomes −70, and 20 becomes 0. Horizontal speed is untouched.
			float sY = scrollRect.velocity.y;
			if(sY < 0)
			{
				sY += 30;
				if(sY >= 0)
				{
					sY = 0;
				}
			}
			else if(sY > 0)
			{
				sY -= 30;
				if(sY <= 0)
				{
					sY = 0;
				}
			}
			scrollRect.velocity = new Vector2(scrollRect.velocity.x, sY);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnCurrentVersionChange()
	{
		// Re-selects the first major version in the list.
		OnVersionButton0Click(0);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void CreateVersionListButtons0()
	{
		#region patch note length adjustment
		int targetCount;
		// For one fixed embedded version string only five buttons are made; otherwise there is one
		// per major version.
		if (VFEmbedded.allVersionString == "0.9.27.24202")
			targetCount = 5;
		else
			targetCount = majorVersionsList.Count;
		#endregion
		versionListButtons0 = new UIButton[targetCount];
		for (int i = 0; i < targetCount; i++)
		{
			UIButton box = Instantiate(versionListButtonPrefab, versionListGroup);
			box.transform.localScale = Vector3.one;
			// data is the list index, the same index the click handlers use into
			// majorVersionsList.
			box.data = i;
			box.button.onClick.AddListener(box.OnButtonClick0);
			box.OnPointerDownFunc += OnVersionButton0Click;
			var moveable = box.gameObject.AddComponent<RectTransformMovementMatching>();
			moveable.SetParent(versionListGroup);

			var logVersion = majorVersionsList[i];
			var version = versionsList.Find((info) => info.version == logVersion);
			// Label: the version in its major colour, then the minor part at size 12 in its minor
			// colour.
			string text = version.GetMajorColorString() + version.version + "</color>"
				+ "  <size=12>" + version.GetMinorColorString() + version.minor + "</color></size>";
			box.text.text = text;
			
			versionListButtons0[i] = box;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void CreateVersionListButtons1()
	{
		// Same as CreateVersionListButtons0, but always one button per major version and routed to
		// OnVersionButton1Click.
		var targetCount = majorVersionsList.Count;
		versionListButtons1 = new UIButton[targetCount];
		for (int i = 0; i < targetCount; i++)
		{
			UIButton box = Instantiate(versionListButtonPrefab, versionListGroup);
			box.transform.localScale = Vector3.one;
			box.data = i;
			box.button.onClick.AddListener(box.OnButtonClick0);
			box.OnPointerDownFunc += OnVersionButton1Click;
			var moveable = box.gameObject.AddComponent<RectTransformMovementMatching>();
			moveable.SetParent(versionListGroup);

			var logVersion = majorVersionsList[i];
			var version = versionsList.Find((info) => info.version == logVersion);
			string text = version.GetMajorColorString() + version.version + "</color>"
				+ "  <size=12>" + version.GetMinorColorString() + version.minor + "</color></size>";
			box.text.text = text;

			versionListButtons1[i] = box;
		}
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void CreateVersionListButtons2()
	{
		var targetCount = majorVersionsList.Count;
		versionListButtons2 = new UIButton[targetCount];
		for (int i = 0; i < targetCount; i++)
		{
			UIButton box = Instantiate(versionListButtonPrefab, versionListGroup);
			box.transform.localScale = Vector3.one;
			box.data = i;
			box.button.onClick.AddListener(box.OnButtonClick0);
			box.OnPointerDownFunc += OnVersionButton2Click;
			var moveable = box.gameObject.AddComponent<RectTransformMovementMatching>();
			moveable.SetParent(versionListGroup);

			var logVersion = majorVersionsList[i];
			var version = versionsList.Find((info) => info.version == logVersion);
			string text = version.GetMajorColorString() + version.version + "</color>"
				+ "  <size=12>" + version.GetMinorColorString() + version.minor + "</color></size>";
			box.text.text = text;

			versionListButtons2[i] = box;
		}
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void DestroyAllVersionListButtons()
	{
		// Only versionListButtons0 is destroyed on close.
		foreach (var button in versionListButtons0)
		{
			Destroy(button.gameObject);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void UpdateVersionListButtonHighlight()
	{
		// If selectedVersion is not in the list, IndexOf gives −1 and no button is highlighted.
		var index = majorVersionsList.IndexOf(selectedVersion);
		for (int i = 0; i < versionListButtons0.Length; i++)
		{
			versionListButtons0[i].SetHighlighted(index == i);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnVersionButton0Click(int index)
	{
		selectedVersion = majorVersionsList[index];
		CreateLogPosters();
		// versionTitle false: ReadUpdateLog also writes the title text.
		CreateLogTexts(ReadUpdateLog(selectedVersion, LocalizeStringSO.SystemLanguage, false, null));
		UpdateVersionListButtonHighlight();
		scrollRect.content.sizeDelta = new Vector2(posterWidth, 443);
		ResetPageControl();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnVersionButton1Click(int index)
	{
		selectedVersion = majorVersionsList[index];
		CreateLogPosters();
		// versionTitle true leaves the title text untouched, and the content is made 700 tall
		// instead of 443.
		CreateLogTexts(ReadUpdateLog(selectedVersion, LocalizeStringSO.SystemLanguage, true, null));
		UpdateVersionListButtonHighlight();
		scrollRect.content.sizeDelta = new Vector2(posterWidth, 700);
		ResetPageControl();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnVersionButton2Click(int index)
	{
		selectedVersion = majorVersionsList[index];
		CreateLogPosters();
		CreateLogTexts(ReadUpdateLog(selectedVersion, LocalizeStringSO.SystemLanguage, false, null));
		UpdateVersionListButtonHighlight();
		scrollRect.content.sizeDelta = new Vector2(posterWidth, 443);
		ResetPageControl();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnCopyButtonClick(int obj)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void CreateLogPosters()
	{
		List<string> posterPaths = new List<string>();
		// Called here only to collect poster paths; as a side effect it also rewrites
		// versionTitleText.
		ReadUpdateLog(selectedVersion, LocalizeStringSO.SystemLanguage, false, posterPaths);
		selectedPosterPaths = posterPaths;

		DestroyLogPosters();

		posterTextures = new Texture2D[posterPaths.Count];
		posterImages = new RawImage[posterPaths.Count];
		pageDots = new UIButton[posterPaths.Count];
		// Two posters give a width of 620; none gives 310.
		posterWidth = (posterPaths.Count == 0 ? 1 : posterPaths.Count) * 310;
		// With more than three posters all arrays are emptied and nothing is shown, but
		// posterWidth keeps the computed value.
		if(posterPaths.Count > 3)
        {
			Debug.LogWarning("UIUpdateLogPanel : posters greater than 3 are not supported at this point");
			posterTextures = new Texture2D[0];
			posterImages = new RawImage[0];
			pageDots = new UIButton[0];
			return;
        }
		#region 포스터 추가
		for (int i = 0; i < posterPaths.Count; i++)
		{
			Texture2D posterTexture = VFResourcesMgt.LoadLocal<Texture2D>(posterPaths[i], (bool isL) => { });
			posterTextures[i] = posterTexture;

			float posterScale = 1;

			RawImage image = Instantiate(posterImagePrefab, posterScrollGroup);
			image.transform.localScale = Vector3.one;
			image.texture = posterTexture;
			// Each poster is sized to its texture's pixel size at scale 1.
			float imageX = posterScale * posterTexture.width;
			float imageY = posterScale * posterTexture.height;
			image.rectTransform.sizeDelta = new Vector2(imageX, imageY);
			posterImages[i] = image;
		}
		#endregion
		#region 페이지 컨트롤 설정
		for (int i = 0; i < posterPaths.Count; i++)
		{
			UIButton pageDot = Instantiate(pageDotPrefab, pageDotsGroup);
			pageDot.transform.localScale = Vector3.one;
			pageDot.data = i;
			pageDot.button.onClick.AddListener(pageDot.OnButtonClick0);
			// Hovering a dot, not only clicking it, selects that page.
			pageDot.OnPointerEnterFunc += OnPageDotClick;
			pageDots[i] = pageDot;
		}
		#endregion
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void DestroyLogPosters()
	{
		// Destroys the objects but leaves the arrays in place; null slots are skipped.
		foreach (var poster in posterImages)
		{
			if (poster != null)
			{
				Destroy(poster.gameObject);
			}
		}

		foreach (var pageDot in pageDots)
		{
			if (pageDot != null)
			{
				Destroy(pageDot.gameObject);
			}
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void CreateLogTexts(string logtext)
	{
		DestroyLogTexts();
		if(string.IsNullOrEmpty(logtext))
		{
			return;
		}
		// Splits on any of the three line endings.
		string[] logLines = logtext.Split(new[] { "\r\n", "\r", "\n" }, StringSplitOptions.None);

		// Sized one larger than the line count. Only the first ui slots get filled; the rest stay
		// null and DestroyLogTexts skips them.
		logTexts = new Text[logLines.Length+1];
		Text[] useLine = new Text[logLines.Length];
		int ui = 0;
		for (int i=0;i< logLines.Length-1; ++i)
        {
			Text text;
			text = Instantiate(logTextPrefab, textGroup);
			text.transform.localScale = Vector3.one;
			text.text = logLines[i+1];
			// Empty lines are destroyed at once, so logTexts holds only non-empty lines in order.
			if (text.text != "")
            {
				useLine[ui++] = text;
            }
			else
			{
				Destroy(text.gameObject);
			}
		}
		Array.Resize(ref useLine, ui);
		for(int i=0;i<useLine.Length;++i)
        {
			logTexts[i] = useLine[i];
        }
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void DestroyLogTexts()
	{
		foreach (var text in logTexts)
		{
			if (text != null)
			{
				Destroy(text.gameObject);
			}
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void ResetPageControl()
	{
		posterPage = 0;
		// The timer is zeroed here, but UpdatePageControl immediately sets it to 4.
		posterAutoTime = 0f;
		UpdatePageControl();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void UpdatePageControl()
	{
		posterAutoTime = 4;

		// Left is enabled unless on the first page, right unless on the last.
		leftPageControl.SetButtonEnableState(posterPage > 0, false);
		rightPageControl.SetButtonEnableState(posterPage < posterImages.Length - 1, false);

		for (int i = 0; i < posterImages.Length; i++)
		{
			// Posters sit 310 apart relative to the current page, offset by (−5, −3). With three
			// posters on page 1, x is −315, −5 and 305.
			posterImages[i].transform.localPosition = 310*(i - posterPage) * Vector3.right + (new Vector3(-5, -3, 0));
			pageDots[i].SetHighlighted(posterPage == i);
		}
		// page / (n − 1): three posters on page 1 give 0.5. One poster or none gives 0.
		scrollRect.horizontalNormalizedPosition = posterImages.Length > 1 ? (posterPage * 1f) / (posterImages.Length - 1) : 0f;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnLeftPageButtonClick(int obj)
	{
		// posterPage stays between 0 and the last poster index.
		if(posterPage > 0)
		{
			posterPage -= 1;
		}
		UpdatePageControl();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnRightPageButtonClick(int obj)
	{
		if (posterPage < posterImages.Length - 1)
		{
			posterPage += 1;
		}
		UpdatePageControl();
	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
    public void OnPageDotClick(int p)
	{
        if (posterPage != p)
        {
			posterPage = p;
			UpdatePageControl();
		}
	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static string LocateLogFilename(Version version, int lcId)
	{
		// Defaults to the file named with "zh"; the file for lcId's log name replaces it only if
		// that file exists.
		var logName = "log_" + "zh" + "_" + UpdateLog.versions.Find(info => info.version == version).version;
		var filename = VFEmbedded.GetLogFilePath(logName);
		var logNameNew = "log_" + LocalizationMgt.GetVersionLogFilename(lcId) + "_" + UpdateLog.versions.Find(info => info.version == version).version;
		var filenameNew = VFEmbedded.GetLogFilePath(logNameNew);
		if (File.Exists(filenameNew))
		{
			filename = filenameNew;
		}
		return filename;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public string ReadUpdateLog(Version version, int lcId, bool versionTitle, List<string> posterPathList)
	{
		var logName = LocateLogFilename(version, lcId);
		// Title: the version string plus a suffix chosen by lcId.
		var versionNameStr = versionsList.Find(info => info.version == version).version.ToString();
		switch(lcId) {
			case 1793:
				versionNameStr += " [日志]";
				break;
			case 2052:
				versionNameStr += " [log]";
				break;
			case 1042:
				versionNameStr += " [로그]";
				break;
			default:
				versionNameStr += " [log]";
				break;
			}
		// Without a log file only the version string is returned and the title text is left
		// unchanged.
		if (File.Exists(logName))
		{
			var text = File.ReadAllText(logName);
			if (!versionTitle)
			{
				versionTitleText.text = versionNameStr;
			}

			var minus_len = 0;
			// Text containing any of the four header markers loses 42 characters from its end.
			if (text.Contains("[Update Log V") || text.Contains("新版本更新内容") || text.Contains("とログ") || text.Contains("[업데이트 로그 V"))
				minus_len = 42;
            else
            {
				// Each later check has a lower threshold and overwrites the earlier ones. So a
				// title longer than posterPage × 310 + 279 always ends at 192, and a shorter one
				// at 0.
				if (versionNameStr.Length > posterPage * 310 + 394)
					minus_len = 256;
				if (versionNameStr.Length > posterPage * 310 + 371)
					minus_len = 248;
				if (versionNameStr.Length > posterPage * 310 + 348)
					minus_len = 232;
				if (versionNameStr.Length > posterPage * 310 + 325)
					minus_len = 216;
				if (versionNameStr.Length > posterPage * 310 + 302)
					minus_len = 192;
				if (versionNameStr.Length > posterPage * 310 + 279)
					minus_len = 192;
			}
			// Drops the first 16 characters and minus_len from the end, then puts the title in
			// front.
			text = versionNameStr
				 + text[16..(text.Length - minus_len)]
			;
			if (posterPathList != null)
			{
				// Multiline regex: each line starting with "poster " whose path ends in png,
				// followed by a line break, adds its path in file order.
				var posterMatch = Regex.Match(text, "^poster (?<posterPath>.+png)(\r\n|\r|\n)", RegexOptions.Multiline);
				while (posterMatch.Success)
				{
					var path = posterMatch.Groups["posterPath"].Value;
					posterPathList.Add(path);
					posterMatch = posterMatch.NextMatch();
				}

			}

			return text;
		}
		else
		{
			return version.ToString();
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static int CompareGroupNameString(string gn1, string gn2)
	{
		// Orders by group index difference; unrecognised names get 0 and sort first.
		return GroupNameStringIndexer(gn1) - GroupNameStringIndexer(gn2);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static int GroupNameStringIndexer(string gn)
	{
		#region "메타"의 기존 로컬라이징 파일에 대한 위치 지정
		// The four tables are searched in order and the first match returns 1 + its position. A
		// name at position 1 in idx1 and position 2 in idx2 returns 2.
		var idx0 = new string[]
		{
			"신규 추가",
			"새로운 기능",
			"신규 추가/변경된 텍스처",
			"업데이트 로그 보기 추가",
			"신규 음성",
		};
		for (int i = 0; i < idx0.Length; i++)
		{
			if (gn == idx0[i])
			{
				return 1 + i;
			}
		}
		#endregion
		#region 새로 추가되는 문장들의 분류에 대한 위치 지정
		var idx1 = new string[]
		{
			"主要新增功能",
            "新增功能",
            "新增材质和文字",
            "新增查看更新记录功能",
            "添加了新的语音"
        };
		for (int i = 0; i < idx1.Length; i++)
		{
			if (gn == idx1[i])
			{
				return 1 + i;
			}
		}
		#endregion
		#region 기존 다른 언어 CN 로그 분류 기입 후, 새로 추가될 때의 분류에 대한 위치 지정
		var idx2 = new string[]
		{
			"主要新增功能",
            "新增插件",
            "新增功能",
            "新增/更改的材質",
            "新增查看更新记录功能",
            "添加了新的语音"
        };
		for (int i = 0; i < idx2.Length; i++)
		{
			if (gn == idx2[i])
			{
				return 1 + i;
			}
		}
		#endregion
		#region 새로 추가되는 문장들의 분류에 대한 위치 지정
		var idx3 = new string[]
		{
			"主な新機能",
            "新機能",
            "新しいファイル/変更されたファイル",
            "更新履歴ボタン追加",
            "新しいボイス"
        };
		for (int i = 0; i < idx3.Length; i++)
		{
			if (gn == idx3[i])
			{
				return 1 + i;
			}
		}
		#endregion
		return 0;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private bool IsSelectedVersion(VersionInfo iter)
	{
		// True when the entry's version equals selectedVersion.
		return iter.version == selectedVersion;
	}
}
