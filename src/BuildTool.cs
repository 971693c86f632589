using System.Collections.Generic;
using UnityEngine;

public abstract class BuildTool
{
    private string _name;

    private GameData _gameData;

    private Player _player;

    private PlayerController _controller;

    private Camera _mainCamera;

    private Transform _mainCameraTrans;

    private PlayerAction_Build _actionBuild;

    private List<BuildPreview> _buildPreviews;

    private bool _inited;

    private bool _active;

    public string name
    {
        get
        {
            return this._name;
        }
        set
        {
            this._name = value;
        }
    }

    public GameData gameData
    {
        get
        {
            return this._gameData;
        }
        set
        {
            this._gameData = value;
        }
    }

    public Player player
    {
        get
        {
            return this._player;
        }
        set
        {
            this._player = value;
        }
    }

    public PlayerController controller
    {
        get
        {
            return this._controller;
        }
        set
        {
            this._controller = value;
        }
    }

    public Camera mainCamera
    {
        get
        {
            return this._mainCamera;
        }
        set
        {
            this._mainCamera = value;
        }
    }

    public Transform mainCameraTrans
    {
        get
        {
            return this._mainCameraTrans;
        }
        set
        {
            this._mainCameraTrans = value;
        }
    }

    public PlayerAction_Build actionBuild
    {
        get
        {
            return this._actionBuild;
        }
        set
        {
            this._actionBuild = value;
        }
    }

    public List<BuildPreview> buildPreviews
    {
        get
        {
            return this._buildPreviews;
        }
        set
        {
            this._buildPreviews = value;
        }
    }

    public bool inited
    {
        get
        {
            return this._inited;
        }
        set
        {
            this._inited = value;
        }
    }

    public bool active
    {
        get
        {
            return this._active;
        }
        set
        {
            this._active = value;
        }
    }

    public int frame;

    public Ray mouseRay;

    public PlanetData planet;

    public PlanetFactory factory;

    public StorageComponent tmpPackage;

    public int tmpInhandId;

    public int tmpInhandCount;

    public int tmpFGenCount;

    public static int[] _nearObjectIds;

    public static int _nearObjectCount;

    public static int[] _overlappedIds;

    public static int _overlappedCount;

    public static Collider[] _tmp_cols;

    public static int[] _tmp_ids;

    public static Pose[] emptyPoseArr;

    public static Vector3[] emptyExtArr;

    public static int[] emptyRefArr;
}
