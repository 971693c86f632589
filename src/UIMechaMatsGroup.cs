/*
 * A foldable panel for the reforge materials. It lists the cost and yield of the current setting
 * as storage rows. Picking a row switches to a transfer view with a slider that adds an amount of
 * the item to the cost list and takes it out of the player's material pool. Apply raises the
 * result count; in mode 0 this first checks that the materials suffice. Revert and reset go
 * through confirmation boxes. The panel expands and folds the same way as the file list.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class UIMechaMatsGroup : ManualBehaviour
{
    public UIMechaEditor mechaEditor;
    public RectTransform rectTrans;
    [SerializeField] public Button foldButton;
    [SerializeField] public Button expandButton;
    public RectTransform foldButtonTrans;
    public RectTransform expandButtonTrans;

    [SerializeField] public UIMechaMaterialStorageItem storageItemPrefab;
    public GameObject foldGroup0;
    public UIMechaMaterialStorageItem[] storageItems;

    [SerializeField] public RectTransform transferGroup;
    [SerializeField] public Text transferTitleText;
    [SerializeField] public Image transferItemIcon;
    [SerializeField] public Text transferRemainText;
    [SerializeField] public Text transferInventoryText;
    [SerializeField] public Text transferButtonText;
    [SerializeField] public Button transferButton;
    [SerializeField] public Slider transferSlider;
    [SerializeField] public Text applyButtonText;

    public float _height;
    public float height { get => _height; set => _height = value; }
    public float _contentHeight;
    /// <summary>
    /// The panel heights for the list view and the transfer view. _OnInit sets 120 and 210, and
    /// _OnOpen raises the list height to 150.
    /// </summary>
    public int height0;
    public int height1;
    public float _posY;
    public float posY { get => _posY; set => _posY = value; }
    public int selectedItemId;
    public ItemProto selectedItemProto;
    public bool expand;
    public bool fullExpanded => expand && foldButtonTrans.anchoredPosition.y < posY + height + rectTrans.sizeDelta.y;
    /// <summary>
    /// The amount the next transfer will move. It is kept in step with the slider except while
    /// event_lock is set.
    /// </summary>
    public int transferCount;
    /// <summary>
    /// Set while the transfer code changes the slider itself, so the slider callback doesn't
    /// overwrite transferCount.
    /// </summary>
    public bool event_lock;
    public RectTransform RectTrans { get { return rectTrans; } }

    public void ResetTransfer()
    {
        selectedItemId = 0;
        selectedItemProto = null;
    }

    public override void _OnCreate()
    {
        
    }

    public override void _OnDestroy()
    {
        
    }

    public override bool _OnInit()
    {
        height0 = 120;
        height1 = 210;
        transferSlider.onValueChanged.AddListener(delegate (float val)
        {
            OnTransferSliderChange(val);
        });
        
        return true;
    }

    public override void _OnFree()
    {
        
    }

    public override void _OnRegEvent()
    {
        
    }

    public override void _OnUnregEvent()
    {
        
    }

    public override void _OnOpen()
    {
        // Every open uses 150 for the list height, in place of the 120 set at init.
        height0 = 120+30;
        storageItemPrefab.gameObject.SetActive(false);
        foldGroup0.gameObject.SetActive(true);
        if (storageItems == null) storageItems = new UIMechaMaterialStorageItem[0];
        expand = false;
        ResetTransfer();
        // Mode 2 and mode 0 each get their own translated label. Other modes leave the text
        // unchanged.
        switch (mechaEditor.mpanel.mode)
        {
            case 2:
                applyButtonText.text = "还原MECHA".Translate();
                break;
            case 0:
                applyButtonText.text = "生成MECHA".Translate();
                break;
        }

        UpdateTopButtons();
        UpdateStorageItems(false);
    }

    public override void _OnClose()
    {
        // Destroys the row objects and nulls their slots but keeps the array, so
        // UpdateStorageItems recreates the rows on the next open.
        if (storageItems != null)
        {
            for (int i = 0; i < storageItems.Length; i++)
            {
                if (storageItems[i] != null) Destroy(storageItems[i].gameObject);
                storageItems[i] = null;
            }
        }
    }

    public override void _OnUpdate()
    {
        _contentHeight = Mathf.Lerp(_contentHeight, expand ? height : 30, 0.3f);
        DynamicScreen.SetRect(rectTrans, posY, _contentHeight);
        // The label is rewritten every frame, so a change of mode shows without reopening the
        // panel.
        switch (mechaEditor.mpanel.mode)
        {
            case 2:
                applyButtonText.text = "还原MECHA".Translate();
                break;
            case 0:
                applyButtonText.text = "生成MECHA".Translate();
                break;
        }
    }

    public override void _OnLateUpdate()
    {
        UpdateTopButtons();
    }
    
    public void UpdateTopButtons()
    {
        RectTrans.SetSizeDelta(1, fullExpanded ? 200 : 0);

        foldButtonTrans.SetAnchoreY(0);
        if (rectTrans.sizeDelta.y > 0) foldButtonTrans.AddOffsetMaxY(rectTrans.sizeDelta.y);
        if (fullExpanded) foldButtonTrans.AddOffsetMaxY(0);

        expandButtonTrans.SetAnchoreY(0);
        if (fullExpanded) expandButtonTrans.AddOffsetMaxY(0);
        else expandButtonTrans.AddOffsetMaxY(_contentHeight);
    }
    
    public void OnFoldButtonClick()
    {
        OnExpandButtonClick();
    }

    /// <summary>
    /// Works like the load group's expander: it toggles only when fully expanded, otherwise it
    /// expands, and the cursor lock state is kept.
    /// </summary>
    public void OnExpandButtonClick()
    {
        UnityEngine.CursorLockMode temp = Cursor.lockState;
        if (fullExpanded)
        {
            expand = !expand;
        }
        else
        {
            DynamicScreen.SetPivot(expandButtonTrans, posY, 0, _contentHeight, 0f, height + 100f);
            expand = true;
        }
        Cursor.lockState = temp;
    }

    /// <summary>
    /// Calculates the cost and yield for the editor's current applyResultItemCount and passes the
    /// result through all the material tests.
    /// </summary>
    public bool TestMaterialEnough()
    {
        MechaMaterialSetting.CostYieldCalculator cal = mechaEditor.siConfig.GetCostAndYield(applyResultItemCount: mechaEditor.applyResultItemCount);
        return mechaEditor.siMatsTest.AllTests(ref cal);
    }

    /// <summary>
    /// Rebuilds the rows from a fresh cost and yield calculation, reusing row objects and growing
    /// the array as needed. Rows past the new length are hidden rather than destroyed.
    /// </summary>
    public void UpdateStorageItems(bool calcProperty)
    {
        MechaMaterialSetting.CostYieldCalculator cal = mechaEditor.siConfig.GetCostAndYield(applyResultItemCount: mechaEditor.applyResultItemCount);
        int len = cal.CalcStorageItemList();
        for (int i = 0; i < len; i++)
        {
            if (storageItems == null || i >= storageItems.Length)
            {
                // The array doubles from at least 1: a null array becomes length 2, then 4, then
                // 8.
                Array.Resize<UIMechaMaterialStorageItem>(ref storageItems, Math.Max(storageItems == null ? 0 : storageItems.Length, 1) * 2);
            }
            if (storageItems[i] == null)
            {
                UIMechaMaterialStorageItem storageItem = Instantiate(storageItemPrefab, foldGroup0.transform, false);
                
                storageItems[i] = storageItem;
            }
            UIMechaMaterialStorageItem obj = storageItems[i];
            ref var sto = ref cal.storageItems[i];
            obj.SetIndex(i);
            obj.SetStorage(sto.itemId, sto.count, sto.cost);
            obj.gameObject.SetActive(true);
        }
        if (storageItems != null)
        {
            for (int i = len; i < storageItems.Length; i++)
            {
                if (storageItems[i] != null) storageItems[i].gameObject.SetActive(false);
            }
        }
        // 30 units per item on top of 120, so 5 items give 270.
        height = 120 + cal.itemsCount * 30;
        if (calcProperty)
        {
            mechaEditor.siConfig.CalcPropertyNs();
        }
    }

    public void OnStorageItemClick(int itemId)
    {
        // Clicking the selected item again returns to the list view with the list height. Any
        // other item opens the transfer view.
        if (selectedItemId == itemId)
        {
            ResetTransfer();
            foldGroup0.gameObject.SetActive(true);
            transferGroup.gameObject.SetActive(false);
            UpdateStorageItems(false);
            height = height0;
        }
        else
        {
            foldGroup0.gameObject.SetActive(false);
            transferGroup.gameObject.SetActive(true);
            selectedItemId = itemId;
            selectedItemProto = LDB.items.Select(itemId);
            transferItemIcon.sprite = selectedItemProto.iconSprite;
            transferRemainText.text = selectedItemProto.name;

            // A positive FindItemIndex result is used one-based here: a result of 3 reads
            // grids[2].
            int invIndex = mechaEditor.player.package.FindItemIndex(selectedItemId);
            if (invIndex > 0)
            {
                transferSlider.maxValue = mechaEditor.player.package.grids[invIndex-1].count;
                // The slider starts at half the stack. A stack of 25 sets the value to 12.5 and
                // transferCount to 12.
                transferSlider.SetValueWithoutNotify(transferSlider.maxValue / 2);
                transferSlider.wholeNumbers = true;
                transferCount = (int)(transferSlider.maxValue / 2);
            }
            else
            {
                // With none of the item in the inventory, the slider is zeroed and switched off
                // whole numbers, which puts changes through the halving branch.
                transferSlider.maxValue = 0;
                transferSlider.SetValueWithoutNotify(0);
                transferSlider.wholeNumbers = false;
                transferSlider.value = 0;
                transferCount = 0;
            }
            height = height1;
        }
    }

    public void OnTransferSliderChange(float val)
    {
        // While locked, slider changes don't touch transferCount.
        if (event_lock) return;

        if (transferSlider.wholeNumbers)
        {
            transferCount = (int)val;
        }
        else
        {
            // Off whole numbers, each slider change halves the count and truncates it: 10 becomes
            // 4, because 10 / 2.0001 is about 4.9998.
            transferCount = transferCount == 0 ? 0 : (int)(transferCount / 2.0001f);
        }
    }

    public void OnTransferItemClick()
    {
        if (selectedItemId <= 0) return;
        if (transferCount <= 0) return;
        if (transferSlider.maxValue <= 0) return;

        // The lock stays set until the end of the method. The early return for a negative index
        // releases it first.
        event_lock = true;

        transferSlider.wholeNumbers = true;

        int invIndex = mechaEditor.player.package.FindItemIndex(selectedItemId);
        if (invIndex < 0)
        {
            event_lock = false;
            return;
        }

        // The pool is reduced only if the cost list accepts the bundle. If it doesn't, the view
        // stays as it is, and only the selection and the lock are cleared.
        if (mechaEditor.siConfig.costItemList.AddOrIncreaseCount(new ItemBundle(selectedItemId, transferCount)))
        {
            MechaForge.PlayerFabricationData playerFab = mechaEditor.form.GetActual().GetPlayerFab_Validated();
            playerFab.materialStoragePool.DecreaseItem(selectedItemId, transferCount);

            // GetOrAddItem with 0 reads what is left. The new maximum is that amount divided by
            // upScale, truncated: 90 left with an upScale of 4 gives 22, and the slider then
            // starts at 11.
            int finalTransferCount = playerFab.materialStoragePool.GetOrAddItem(selectedItemId, 0);
            transferSlider.maxValue = (int)(finalTransferCount / playerFab.upScale);
            transferSlider.SetValueWithoutNotify(transferSlider.maxValue / 2);
            transferCount = (int)(transferSlider.maxValue / 2);

            // After a transfer the panel returns to the list view and refreshes the rows, the
            // material balls and the editor's settings.
            foldGroup0.gameObject.SetActive(true);
            transferGroup.gameObject.SetActive(false);
            height = height0;
            UpdateStorageItems(false);
            mechaEditor.mpanel.RefreshAllMaterialBalls();
            mechaEditor.OnSettingChanged();
        }

        // The selection is cleared whether or not the transfer was accepted.
        selectedItemId = 0;
        event_lock = false;
    }

    public void OnTransferHalfClick()
    {
        if (selectedItemId <= 0) return;
        if (transferCount <= 0) return;
        // Halves and rounds down: 7 gives 3. A count of 1 would give 0, so the method returns and
        // the count stays 1.
        int x = (int)Mathf.Floor(transferCount / 2f);
        if (x <= 0) return;
        transferCount = x;
        transferSlider.maxValue = Mathf.Max(transferSlider.maxValue, x);
        transferSlider.SetValueWithoutNotify(transferCount);
    }

    public void OnTransferAllClick()
    {
        if (selectedItemId <= 0) return;
        if (transferCount <= 0) return;
        // Moves the whole slider maximum, truncated to an integer.
        int x = (int)transferSlider.maxValue;
        transferCount = x;
        transferSlider.maxValue = x;
        transferSlider.SetValueWithoutNotify(transferCount);
    }

    public void OnApplyClick()
    {
        // In mode 0 the result count is raised first, so the recalculated cost includes the extra
        // result, and then tested.
        if (mechaEditor.mpanel.mode == 0)
        {
            mechaEditor.applyResultItemCount += 1;
            UpdateStorageItems(false);
            if(!TestMaterialEnough())
            {
                // If the materials fall short, the increment is undone, clamped at 0, and the rows
                // are recalculated. Nothing else changes.
                mechaEditor.applyResultItemCount -= 1;
                if (mechaEditor.applyResultItemCount <= 0) mechaEditor.applyResultItemCount = 0;
                UpdateStorageItems(false);
                return;
            }
            else
            {
                mechaEditor.UpdateReforgeMesh();
                mechaEditor.OnSettingChanged();
                mechaEditor.mpanel.RefreshAllMaterialBalls();

            }
        }
        else
        {
            // In any other mode the increment is applied without the material test.
            mechaEditor.applyResultItemCount += 1;
            UpdateStorageItems(false);
            mechaEditor.UpdateReforgeMesh();
            mechaEditor.OnSettingChanged();
            mechaEditor.mpanel.RefreshAllMaterialBalls();
        }
    }

    public void OnRevertClick()
    {
        // The revert runs only from the confirm callback. Cancel does nothing.
        UIMessageBox uIMessageBox = UIMessageBox.Show("询问消除器".Translate(), "删除确认".Translate(), "取消".Translate(), 0, delegate
        {
            DoRevert();
        }, delegate
        {
        });
    }

    public void OnResetClick()
    {
        UIMessageBox uIMessageBox = UIMessageBox.Show("询问重铸配色".Translate(), "重置确认".Translate(), "取消".Translate(), 0, delegate
        {
            DoReset();
        }, delegate
        {
        });
    }

    public void DoRevert()
    {
        // Restores the asset from the saved copy and copies the preset, colours included, into the
        // appearance before the configs are reset.
        mechaEditor.ResetAssetReverseTo_SavedTemp();
        mechaEditor.appr.copyFrom_withColor(mechaEditor.preset);

        // Mode 2 resets siConfig from the vanilla asset, mirrors it into saveConfig and reruns the
        // material tests. Other modes reload the current category's config and set a dummy
        // saveConfig.
        if (mechaEditor.mpanel.mode == 2)
        {
            mechaEditor.siConfig.ResetWithAssetFromVanilla();
            mechaEditor.saveConfig.SetWithConfig(mechaEditor.siConfig);
            mechaEditor.siMatsTest.TestFromConfig(mechaEditor.siConfig, ref mechaEditor.saveConfig);
        }
        else
        {
            mechaEditor.config.DataFromCategoryMatConfig(mechaEditor.currentConfigCategory);
            mechaEditor.config.CalcPropertyNs();
            mechaEditor.saveConfig.SetStaticDummy();
        }

        UpdateStorageItems(false);
        mechaEditor.mpanel.RefreshAllMaterialBalls();
        // The flag is raised only around forceApplyAll, so all the cards are reapplied without
        // notifying.
        ColorCards.forceNoNotify = true;
        ColorCards.forceApplyAll();
        ColorCards.forceNoNotify = false;
    }

    public void DoReset()
    {
        // Resets the colours to their defaults and then restores the asset from the saved copy.
        // The storage rows and the material balls are not refreshed here.
        ColorCards.forceSetConfigDefault();
        mechaEditor.ResetAssetReverseTo_SavedTemp();
    }

}
