/*
 * A clickable preview ball that draws a material onto a ball mesh through its own camera into a
 * render texture. It also has colour cards and an item icon. A ball is filled either from a
 * material, in which case it keeps its own copy of that material, takes the item id and shows nine
 * colours on the cards, or from a prototype id, in which case it has no material and the cards are
 * hidden.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class UIMechaMaterialBall : ManualBehaviour
{
    [SerializeField] public Camera ballCamera;
    [SerializeField] public Mesh ballMesh;
    [SerializeField] public RawImage ballImage;
    public int textureSize = 128;
    [SerializeField] public UIButton button;
    [SerializeField] public Button settingButton;
    [SerializeField] public Image itemIconImage;
    [SerializeField] public UIMechaColorCards colorCard;
    public RenderTexture rtex;
    public int protoId;
    public int itemId;
    /// <summary>
    /// The ball owns this copy. It is destroyed whenever it is replaced and in _OnDestroy, so
    /// repeated SetMaterial calls don't pile up materials.
    /// </summary>
    public Material matInst;
    /// <summary>
    /// A nine-slot buffer made on first use and reused for every SetMaterial call.
    /// </summary>
    public Color32[] colors;
    public RectTransform RectTrans { get { return transform as RectTransform; } }
    public bool highlighted { get => button.highlighted; set => button.highlighted = value; }
    
    public override void _OnCreate()
    {

    }

    public override void _OnDestroy()
    {
        if (this.matInst != null)
        {
            Destroy(this.matInst);
            this.matInst = null;
        }
        
    }

    public override bool _OnInit()
    {
        return true;
    }

    public override void _OnFree()
    {
        
    }

    public override void _OnOpen()
    {
        
    }

    public override void _OnClose()
    {
        
    }

    public override void _OnUpdate()
    {
        
    }

    /// <summary>
    /// A null material is logged and ignored, so the ball keeps its previous look. Otherwise the
    /// old copy is released, a new one is made from mat.mat, and the ball leaves prototype mode by
    /// setting protoId to 0.
    /// </summary>
    public void SetMaterial(MechaMaterial mat)
    {
        if(mat == null)
        {
            Debug.LogError("SetMaterial with null !");
            return;
        }
        if (this.matInst != null)
        {
            Destroy(this.matInst);
            this.matInst = null;
        }
        this.protoId = 0;
        this.itemId = mat.itemId;
        this.matInst = new Material(mat.mat);
        this.button.highlighted = false;

        if(colors == null) colors = new Color32[9];

        colors[0] = mat.color;
        colors[1] = mat.color1;
        colors[2] = mat.color2;
        colors[3] = mat.color3;
        colors[4] = mat.color4;
        colors[5] = mat.color5;
        colors[6] = mat.color6;
        colors[7] = mat.color7;
        colors[8] = mat.color8;

        colorCard.SetColors(colors);

        RefreshBallImage();
    }
    
    /// <summary>
    /// Switches to prototype mode: any owned material is released and itemId becomes 0, so
    /// RefreshCount hides the icon.
    /// </summary>
    public void SetMaterial(int _protoId)
    {
        if (this.matInst != null)
        {
            Destroy(this.matInst);
            this.matInst = null;
        }

        this.protoId = _protoId;
        this.itemId = 0;
        this.button.highlighted = false;

        colorCard.HideAllCards();
        RefreshBallImage();
    }
    
    public void RefreshBallImage()
    {
        Debug.Assert(ballCamera != null);
        // Draws with whatever matInst currently holds into rtex, then shows rtex in the image.
        MechaMatEditor.DrawMechaMaterialViewOnDesignModeToTexture(ballCamera, ballMesh, matInst, rtex);
        ballImage.texture = rtex;
    }

    public void SetPosition(Vector2 pos)
    {
        // Positions with NaN or infinite coordinates are dropped, and the old position is kept.
        if (float.IsNaN(pos.x) || float.IsNaN(pos.y) || float.IsInfinity(pos.x) || float.IsInfinity(pos.y))
        {
            return;
        }
        RectTrans.anchoredPosition = pos;
    }

    // Shows the icon of the ball's item while the player has some of it.
    public void RefreshCount()
    {
        // The count is 0 when the ball has no item (itemId of 0 or less) or when there is no
        // player or package. The sprite is updated only when there is an item.
        Player player = GameMain.mainPlayer;
        int count = (this.itemId > 0 && player != null && player.package != null) ? player.package.GetItemCount(this.itemId) : 0;
        if (this.itemId > 0)
        {
            ItemProto proto = LDB.items.Select(this.itemId);
            this.itemIconImage.sprite = (proto != null) ? proto.iconSprite : null;
        }
        this.itemIconImage.gameObject.SetActive(count > 0);
    }

    public void SetPosition(int x, int y)
    {
        SetPosition(new Vector2(x, y));
    }
}
