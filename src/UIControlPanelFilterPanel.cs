using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

public class UIControlPanelFilterPanel : ManualBehaviour
{
    [SerializeField] public UIControlPanelWindow masterWindow;

    [SerializeField] public UIButton[] mainTypeButtons; // 主类别切换按钮

    #region SubTypeFilter

    [SerializeField] public RectTransform subTypeGroupTrans;
    [SerializeField] public Text subTypeLabel;
    [SerializeField] public UIComboBox subTypeBox;

    #endregion

    #region AstroFilter

    [SerializeField] public RectTransform astroFilterGroupTrans;
    [SerializeField] public Text astroFilterLabel;
    [SerializeField] public UIComboBox astroFilterBox;

    #endregion


    #region TagFilter

    [SerializeField] public RectTransform tagFilterGroupTrans;
    [SerializeField] public Text tagFilterLabel;
    [SerializeField] public InputField tagFilterInput;

    #endregion

    [SerializeField] public RectTransform itemsFilterGroupTrans;
    [SerializeField] public Text itemsFilterText;
    [SerializeField] public RectTransform itemsFilterPickButtonRect;
    [SerializeField] public UIButton itemsFilterPickButton;
    [SerializeField] public Image[] itemsFilterIcons;
    [SerializeField] public UIButton[] itemsFilterButtons;
    [SerializeField] public UIButton[] itemsFilterCancelButtons;

    #region StateFilter

    [SerializeField] public RectTransform stateFilterGroupTrans;
    [SerializeField] public Text stateFilterLabel;
    [SerializeField] public UIComboBox stateFilterBox;

    #endregion


    #region SearchFilter

    [SerializeField] public RectTransform searchFilterGroupTrans;
    [SerializeField] public InputField searchFilterInput;

    public GameData gameData;
    public bool _event_lock;


    /* ---------------------------------------------------- */

    [MethodImpl(MethodImplOptions.NoInlining)]
    public ControlPanelFilter GetCurrentFilter()
    {
        return masterWindow.filter;
    }


    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool SetNewFilter(ControlPanelFilter filter)
    {
        bool changed = masterWindow.SetNewFilter(filter);
        if (changed)
        {
            RefreshFilterUI();
            RefreshTypeFilterButtons();
        }
        return changed;
    }


    [MethodImpl(MethodImplOptions.NoInlining)]
    public void MarkResultDetermineNeeded()
    {
        masterWindow.resultDetermineNeeded = true;
    }


    [MethodImpl(MethodImplOptions.NoInlining)]
    public int GetCurrentMainTabId()
    {
        return masterWindow.tabIndex;
    }

    #endregion



    /* ---------------------- OVERRIDE ---------------------- */

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override bool _OnInit()
    {
        Localize();
        RefreshTypeFilterButtons();
        return true;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnFree()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnRegEvent()
    {
        EventSystem.RegEventPathClass(EUIEvent.onPlayerLocalAstroIdChanged, "OnPlayerLocalAstroChanged", typeof(UIControlPanelFilterPanel));
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnUnregEvent()
    {
        EventSystem.RemoveEvent(EUIEvent.onPlayerLocalAstroIdChanged, this);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnOpen()
    {
        ReconstructFilterUI();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnClose()
    {
        // 去掉关闭时清除搜索框内容的行为。搜索时经常需要反复通过隐藏/打开筛选面板展示搜索结果列表。
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnUpdate()
    {
        if(itemsFilterGroupTrans.gameObject.activeInHierarchy)
        {
            int width = (int)itemsFilterPickButtonRect.rect.width;
            itemsFilterPickButtonRect.sizeDelta = new Vector2(width, width);
        }
    }

    /* ------------------------------------------------------ */

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ReconstructSubTypeFilterBox()
    {
        subTypeBox.ClearItems();
        switch (GetCurrentMainTabId())
        {
            case EUIControlPanelTabIndices.Stations:

                string info_list = "站点工作中;站点工作中·能量警告;站点工作中·运送机能量警告;站点工作中·污染警告;站点工作中·物流塔满载;站点工作中·燃料添加;站点工作中·燃料弹尽;站点工作中·物流塔满·运送机满载/塔空;站点工作中·物流塔满·能量警告/塔空";
                info_list += ";站点闲置;站点闲置·能量警告;站点闲置·运送机能量警告;站点闲置·疑似配置错误;站点闲置·物流塔满;站点闲置·燃料弹尽";
                this.subTypeBox.Items.AddRange(info_list.Split(';'));
                subTypeGroupTrans.gameObject.SetActive(true);
                subTypeLabel.text = "站点信息".Translate();
                break;

            case EUIControlPanelTabIndices.Lab:
                string lab_list = "实验室工作中;实验室工作中·矩阵生产中;实验室工作中·矩阵生产中·原料滞留;实验室工作中·科技研究中;实验室工作中·能量警告";
                string lab_list2 = ";实验室闲置;实验室闲置·研究完成";
                this.subTypeBox.Items.AddRange((lab_list + lab_list2).Split(';'));
                subTypeGroupTrans.gameObject.SetActive(true);
                subTypeLabel.text = "实验室信息".Translate();
                break;

            case EUIControlPanelTabIndices.Communication:
                string com_list = "中继器;中继器·工作中;中继器·运载火箭同步中;中继器·球内轨道待机;中继器·球外轨道待机;中继器·能量警告;中继器·离线;中继器·物流塔满载;中继器·物流塔满·轨道待机;中继器·物流塔满·运载火箭同步中";
                string com_list2 = ";信号塔;信号塔·工作中;信号塔·工作中·无线输电;信号塔·工作中·无线输电·电量下载;信号塔·工作中·无线输电·建设需求能量不足;信号塔·工作中·无线输电·检修需求能量不足;信号塔·建设其他信号塔";
                string com_list3 = ";电磁弹射器;电磁弹射器·空闲;电磁弹射器·工作中;电磁弹射器·工作中·能量警告;电磁弹射器·工作中·渔网数量不足;电磁弹射器·工作中·配置错误;电磁弹射器·工作中·渔网已装满";
                this.subTypeBox.Items.AddRange((com_list + com_list2 + com_list3).Split(';'));
                subTypeGroupTrans.gameObject.SetActive(true);
                subTypeLabel.text = "信号系统".Translate();
                break;
                
            default:
                subTypeGroupTrans.gameObject.SetActive(false);
                subTypeLabel.text = "子类型".Translate();
                break;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ReconstructStateFilterBox()
    {
        stateFilterBox.ClearItems();
        switch (GetCurrentMainTabId())
        {
            case EUIControlPanelTabIndices.Stations:
                this.stateFilterBox.Items.AddRange(
                    (";能量不足;燃料不足;原料不足" +
                    ";建好机组;没有机组;机组数不足" +
                    ";想要原料;想要燃料;想要电量" +
                    ";有余原料;有余燃料;有剩余电量" +
                    ";到地面的能量输出;到轨道的能量输出" +
                    ";本地星球会吸收的能量;外星星球会吸收的能量" +
                    ";本地行星内有黑雾;外星行星内有黑雾" +
                    ";交付运载工具需求;交付物品需求"
                    ).Split(';')
                );
                stateFilterGroupTrans.gameObject.SetActive(true);
                stateFilterLabel.text = "站点状态".Translate();
                break;

            case EUIControlPanelTabIndices.Lab:
                this.stateFilterBox.Items.AddRange(
                    (";能量不足;生产剩余" +
                    ";建好机组;没有机组;机组数不足" +
                    ";制作新矩阵;生产等待;生产滞留" +
                    ";科学家受阻;科技球受阻;数据传输问题" +
                    ";消耗增产点数;募集科学家中;有新研究完成" +
                    ";能够分解矩阵"
                    ).Split(';')
                );
                stateFilterGroupTrans.gameObject.SetActive(true);
                stateFilterLabel.text = "实验室状态".Translate();
                break;

            case EUIControlPanelTabIndices.Communication:
                this.stateFilterBox.Items.AddRange(
                    (";能量不足;云同步中" +
                    ";轨道负载正常;球内轨道待机;球外轨道待机" +
                    ";内部能量负载正常;内部能量负载待机;外部能量负载待机" +
                    ";全局负载正常;星系负载正常;闲置" +
                    ";等物流塔装载;等物流塔空余;需要中继器" +
                    ";是本地星球中继器坐标" +
                    ";建设中的目标有机殖星" +
                    ";是上方信号塔或中继器的建造目标" +
                    ";检修中的目标有机殖星" +
                    ";有不会渔网弹到本星的轨道" +
                    ";有loader可以向本星发射渔网"
                    ).Split(';')
                );
                stateFilterGroupTrans.gameObject.SetActive(true);
                stateFilterLabel.text = "信号系统状态".Translate();
                break;

            default:
                stateFilterGroupTrans.gameObject.SetActive(false);
                stateFilterLabel.text = "状态".Translate();
                break;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ReconstructAstroFilterBox()
    {
        astroFilterBox.ClearItems();
        string planets = "";
        string white_sapce_replacement = ((char)0x2800).ToString();
#if DEBUG
        white_sapce_replacement = " ";
#endif
        for (int i = 0; i < GameMain.galaxy.starCount; i++)
        {
            StarData s = GameMain.galaxy.stars[i];
            planets += s.displayName.Replace(" ", white_sapce_replacement) + ";";
            for (int j = 0; j < s.planetCount; j++)
            {
                planets += "  " + s.planets[j].displayName.Replace(" ", white_sapce_replacement) + ";";
            }
        }

        if (planets.Length > 0)
            planets = planets.Substring(0, planets.Length - 1);
        astroFilterBox.Items.AddRange(planets.Split(';'));
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Localize()
    {
        tagFilterLabel.text = "标签筛选".Translate();
        itemsFilterText.text = "包含物品_".Translate();
        searchFilterInput.placeholder.GetComponent<Text>().text = "关键词空格分割，用;分离查询条件，支持物品id，物品名，星系id，星球名".Translate();
        astroFilterLabel.text = "星球筛选".Translate();
        stateFilterLabel.text = "状态".Translate();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void RefreshTypeFilterButtons()
    {
        int id = masterWindow.tabIndex;
        for (int i = 0; i < mainTypeButtons.Length; i++)
        {
            mainTypeButtons[i].highlighted = (id == i);
        }
    }


    [MethodImpl(MethodImplOptions.NoInlining)]
    public void RefreshSubTypeBox()
    {
        int count = subTypeBox.box.allItemCount;
        int sum = 0;
        for (int i = 0; i < count; i++)
        {
            if (masterWindow.filter.TestSubTypes(i))
                sum++;
        }

        subTypeBox.box.mainButton.highlighted = (sum > 0 && sum < count);
    }


    [MethodImpl(MethodImplOptions.NoInlining)]
    public void RefreshAstroFilterBox()
    {
        int count = astroFilterBox.box.allItemCount;
        int sum = 0;
        for (int i = 0; i < count; i++)
        {
            if (masterWindow.filter.TestAstros(i))
                sum++;
        }

        if (sum == 0)
            masterWindow.filter.star = new bool[GameMain.galaxy.stars.Length];

        astroFilterBox.box.mainButton.highlighted = (sum > 0 && sum < count);
    }


    [MethodImpl(MethodImplOptions.NoInlining)]
    public void RefreshStateFilterBox()
    {
        int count = stateFilterBox.box.allItemCount;
        int sum = 0;
        for (int i = 0; i < count; i++)
        {
            if (masterWindow.filter.TestStates(i))
                sum++;
        }

        stateFilterBox.box.mainButton.highlighted = (sum > 0 && sum < count);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void RefreshTagFilterInputField()
    {
        tagFilterInput.text = masterWindow.filter.tagFilter;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void RefreshItemFilterButtons()
    {
        for (int i = 0; i < itemsFilterIcons.Length; i++)
        {
            int[] array = masterWindow.filter.itemIds;
            if (i < array.Length)
            {
                itemsFilterIcons[i].enabled = true;
                itemsFilterIcons[i].sprite = LDB.items.Select(array[i]).iconSprite;
                itemsFilterIcons[i].color = Color.white;
                itemsFilterCancelButtons[i].gameObject.SetActive(true);
            }
            else if (i == array.Length && array.Length < 5)
            {
                itemsFilterIcons[i].enabled = false;
                itemsFilterCancelButtons[i].gameObject.SetActive(false);
            }
            else
            {
                itemsFilterIcons[i].enabled = true;
                itemsFilterIcons[i].sprite = null;
                itemsFilterIcons[i].color = Color.clear;
                itemsFilterCancelButtons[i].gameObject.SetActive(false);
            }
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void RefreshSearchFilterInputField()
    {
        if (masterWindow.filter.searchFilter != searchFilterInput.text)
            searchFilterInput.text = masterWindow.filter.searchFilter;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ResetAllFilterExceptMainType()
    {
        for (int i = 0; i < masterWindow.filter.subType.Length; i++)
            masterWindow.filter.subType[i] = false;
        for (int i = 0; i < masterWindow.filter.star.Length; i++)
            masterWindow.filter.star[i] = false;
        masterWindow.filter.tagFilter = "";
        for (int i = 0; i < masterWindow.filter.states.Length; i++)
            masterWindow.filter.states[i] = false;
        masterWindow.filter.ResetItemsFilter();
        masterWindow.filter.searchFilter = "";
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ReconstructFilterUI()
    {
        ReconstructSubTypeFilterBox();
        ReconstructStateFilterBox();
        ReconstructAstroFilterBox();
        RefreshFilterUI();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void RefreshFilterUI()
    {
        RefreshSubTypeBox();
        RefreshAstroFilterBox();
        RefreshStateFilterBox();
        RefreshTagFilterInputField();
        RefreshItemFilterButtons();
        RefreshSearchFilterInputField();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnPlayerLocalAstroChanged()
    {
        for (int i = 0; i < masterWindow.filter.star.Length; i++)
            masterWindow.filter.star[i] = false;
        MarkResultDetermineNeeded();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnMainTypeButtonClick(int _tabId)
    {
        if (_tabId == masterWindow.tabIndex)
            return;
        masterWindow.tabIndex = _tabId;
        RefreshTypeFilterButtons();
        ResetAllFilterExceptMainType();
        ReconstructFilterUI();
        MarkResultDetermineNeeded();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnSubTypeUIChange()
    {
        if (_event_lock)
            return;
        subTypeBox.box.GetAllSelected(ref masterWindow.filter.subType);
        MarkResultDetermineNeeded();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnAstroUIChange()
    {
        if (_event_lock)
            return;
        astroFilterBox.box.GetAllSelected(ref masterWindow.filter.star);
        MarkResultDetermineNeeded();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnStateUIChange()
    {
        if (_event_lock)
            return;
        stateFilterBox.box.GetAllSelected(ref masterWindow.filter.states);
        MarkResultDetermineNeeded();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnTagUIChange(string str)
    {
        if (_event_lock)
            return;
        masterWindow.filter.tagFilter = str;
        MarkResultDetermineNeeded();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnSearchUIChange(string str)
    {
        if (_event_lock)
            return;
        if (masterWindow.filter.searchFilter != searchFilterInput.text)
            masterWindow.filter.searchFilter = str;

        MarkResultDetermineNeeded();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnItemsFilterPickClick(int obj)
    {
        UIRoot.instance.uiGame.itemPicker.SetForce(0, OnItemPickerReturn);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnItemsClick(int itemIndex)
    {
        int count = masterWindow.filter.itemIds.Length;
        if (itemIndex < count)
        {
            List<int> ids = new List<int>(masterWindow.filter.itemIds);
            ids.RemoveAt(itemIndex);
            masterWindow.filter.itemIds = ids.ToArray();
            RefreshItemFilterButtons();
            MarkResultDetermineNeeded();
        }
        return;
    }


    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnItemPickerReturn(ItemProto itemProto)
    {
        if (masterWindow.filter.itemIds.Contains(itemProto.ID))
        {
            UIRealtimeTip.Popup("已包含物品".Translate() + itemProto.name);
            return;
        }
        if (masterWindow.filter.itemIds.Length >= 5)
        {
            UIRealtimeTip.Popup("五物品限制".Translate());
            return;
        }
        List<int> ids = new List<int>(masterWindow.filter.itemIds);
        ids.Add(itemProto.ID);
        masterWindow.filter.itemIds = ids.ToArray();

        RefreshItemFilterButtons();
        MarkResultDetermineNeeded();
    }
}
