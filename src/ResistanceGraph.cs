/*
 * Draws an element resistance chart with one icon and value label per element placed around a
 * circle. Two filled polygon meshes sit under them: one from the base resistances and one from
 * base plus bonus, capped at 100. SetData rebuilds the icons and meshes and sets the advantage and
 * weak element icons from master data. Enabling the object, or calling EffectStart, shrinks both
 * chart sprites to zero, and Update grows them back to full size over 200 ms.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using Solleren.Extensions;
using Solleren.TSS;
using Solleren.TSS.Constant;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;

public class ResistanceGraph : MonoBehaviour
{

    [SerializeField]
    private GameObject iconObject; // プレハブ
    [SerializeField]
    private GameObject elementValuePrefab; // プレハブ
    [SerializeField]
    private MeshFilter graphBaseMeshFilter;
    [SerializeField]
    private MeshFilter graphBonusMeshFilter;
    [SerializeField]
    private EZGUI.SimpleSprite baseSprite;
    [SerializeField]
    private EZGUI.SimpleSprite bonusSprite;
    [SerializeField]
    private GameObject advantageElementObject;
    [SerializeField]
    private GameObject weakElementObject;

    GameObject chartObject;
    private EZGUI.SimpleSprite advantageIcon;
    private EZGUI.SpriteText advantageText;
    private EZGUI.SimpleSprite weakIcon;
    private EZGUI.SpriteText weakText;

    private List<GameObject> icons;

    /// <summary>
    /// Angles are in degrees from +x, so 90 puts the first slot at the top. A value's radius is
    /// value times scale, so 100 gives 73, and icons sit at radius 72.
    /// </summary>
    private const float startAngle = 90.0f;
    private const float scale = 0.73f;
    private const float iconPosition = 72f;
    private const float valueOffset = 20f;
    private const int valueMax = 100;

    /// <summary>
    /// Maps chart slot i to the element index drawn there. Slots run Light, Fire, Water, Dark,
    /// Earth, Wind counterclockwise from the top, and the status lists are read by element index.
    /// </summary>
    private static readonly int[] ElementPositionTuneValues =
        new[]
        {
            Element.Light.Index(),
            Element.Fire.Index(),
            Element.Water.Index(),
            Element.Dark.Index(),
            Element.Earth.Index(),
            Element.Wind.Index(),
        };

    /// <summary>
    /// MinValue means no grow animation is running, and Update returns at once.
    /// </summary>
    System.DateTime EnableTime = System.DateTime.MinValue;

    
    void Awake()
    {
        // Moves the base sprite one unit along -z once at startup, so it is layered apart from the
        // bonus sprite.
        this.baseSprite.transform.localPosition += new Vector3(0f, 0f, -1f);

        // Needs a child named Chart; icons and value labels are parented to it.
        this.chartObject = this.transform.FindChild("Chart").gameObject;
        this.advantageIcon = this.advantageElementObject.GetComponentInChildren<EZGUI.SimpleSprite>();
        this.advantageText = this.advantageElementObject.GetComponentInChildren<EZGUI.SpriteText>();
        this.weakIcon = this.weakElementObject.GetComponentInChildren<EZGUI.SimpleSprite>();
        this.weakText = this.weakElementObject.GetComponentInChildren<EZGUI.SpriteText>();

        this.advantageText.Text = TermDefinition.Instance.AdvantageElementLabel;
        this.weakText.Text = TermDefinition.Instance.WeakElementLabel;
    }

    void OnEnable()
    {
        this.EffectStart();
    }

    public void EffectStart()
    {
        EnableTime = System.DateTime.Now;
        this.LocalScale(new Vector3(0f, 0f, 0f));
    }

    void Update()
    {
        if (EnableTime == System.DateTime.MinValue)
        {
            return;
        }
        // Scale grows linearly with elapsed milliseconds over 200, so 100 ms gives 0.5.
        var ts = System.DateTime.Now - EnableTime;
        if (ts.Milliseconds < 200)
        {
            var d = (float)ts.Milliseconds / 200.0f;
            this.LocalScale(new Vector3(d, d, d));
            return;
        }

        // Once the window has passed, scale is set to 1 a single time and the timer is cleared, so
        // later frames skip the work.
        if (this.baseSprite.transform.localScale.x != 1.0)
        {
            this.LocalScale(new Vector3(1f, 1f, 1f));
            EnableTime = System.DateTime.MinValue;
        }
    }

    private void LocalScale(Vector3 vec)
    {
        this.baseSprite.transform.localScale = vec;
        this.bonusSprite.transform.localScale = vec;
    }

    // elemennt:このカードの属性 baseStatus：基本属性耐性 status:合算属性耐性
    public void SetData(Element element, IEnumerable<int?> baseStatus, IEnumerable<int?> status)
    {
        // The advantage and weak elements for the card's own element come from master data and are
        // shown through their icon UVs.
        this.SetElementData(baseStatus, status);
        var master = GameModel.Current.Master;
        advantageIcon.SetUVs(Constants.ElementIconUVs[master.GetAdvantageElement(element).Index()]);
        weakIcon.SetUVs(Constants.ElementIconUVs[master.GetWeakElement(element).Index()]);
    }

    private void SetElementData(IEnumerable<int?> baseStatusList, IEnumerable<int?> bonusStatusList)
    {
        // ボーナスの有無で塗り替えを行う
        var isBonus = false;

        // The base list sets the slot count, and a bonus list, when given, is read at the same
        // indices. With six elements the slots are 360 / 6 = 60 degrees apart.
        var size = baseStatusList.Count();
        var drawBase = new int?[size];
        var drawBonus = new int?[size];
        var valueOffsetTemp = 0;
        // Destroys the previous call's icons before making new ones, so repeated SetData calls do
        // not stack them.
        DeleteIcon();

        this.icons = new List<GameObject>();

        var drawOffsetAngle = 360 / size;
        for (var i = 0; i < size; i++)
        {
            var positionColumn = ElementPositionTuneValues[i];
            var baseStatus = baseStatusList.ElementAt(positionColumn);
            var bonusStatus = bonusStatusList == null ? (int?)null : bonusStatusList.ElementAt(positionColumn);
            // The total is valueMax when a bonus is present and the sum exceeds it, null when
            // either side is null, and the sum otherwise. Base 70 with bonus 40 gives 100, base 30
            // with bonus 10 gives 40, and no bonus list gives null.
            var totalStatus = bonusStatus != null && bonusStatus + baseStatus > valueMax ? valueMax :
                bonusStatus == null || baseStatus == null ? (int?)null :
                bonusStatus.Value + baseStatus.Value;

            var resiStatus = Instantiate(this.iconObject) as GameObject;
            this.icons.Add(resiStatus);
            var sprite = resiStatus.GetComponent<EZGUI.SimpleSprite>();
            // Icons use the same angle per slot as the meshes, so each icon lies in the direction
            // of its polygon vertex.
            var resistPosition = this.Rotate2D(iconPosition, (startAngle + (drawOffsetAngle * i)));
            resistPosition.z = this.iconObject.transform.localPosition.z;
            resiStatus.layer = LayerMask.NameToLayer("GUI");
            resiStatus.transform.parent = this.chartObject.transform;
            resiStatus.transform.localPosition = resistPosition;
            sprite.SetUVs(Constants.ElementIconUVs[valueOffsetTemp + positionColumn]);

            var resiStatusValue = Instantiate(this.elementValuePrefab) as GameObject;
            this.icons.Add(resiStatusValue);
            resiStatusValue.transform.parent = this.chartObject.transform;
            // The value label sits 20 units further out vertically, above icons in the upper half
            // and below the rest, and slightly in front of them.
            resiStatusValue.transform.localPosition = resistPosition +
                                                      new Vector3(0f, resistPosition.y > 0f ? valueOffset : -valueOffset,
                                                                  -0.1f);
            var valueText = resiStatusValue.GetComponentInChildren<EZGUI.SpriteText>();

            drawBase[i] = baseStatus;
            // Any slot with a total turns on the bonus mesh, and that slot's label shows the total
            // with the bonus color prefix.
            if (totalStatus != null)
            {
                isBonus = true;
                valueText.Text = "[#AA14D0]" + totalStatus.Value;
                drawBonus[i] = totalStatus;
            }
            else
            {
                // When there is no total, the base value is drawn as well. A null base here is
                // drawn as an empty value.
                valueText.Text = "[#24162A]" + baseStatus.ToString();
                drawBonus[i] = baseStatus;
            }
        }
        // The bonus mesh is drawn only when at least one slot had a total. Slots without one use
        // the base value, so the bonus polygon matches the base shape there.
        if (isBonus)
        {
            bonusSprite.Hide(false);
            this.SetMesh(graphBonusMeshFilter, drawBonus);
        }
        else
            bonusSprite.Hide(true);
        
        this.SetMesh(graphBaseMeshFilter, drawBase);
    }

    private void DeleteIcon()
    {
        if (this.icons != null)
        {
            foreach (var icon in this.icons)
            {
                Destroy(icon);
            }
        }

        this.icons = null;
    }

    /// <summary>
    /// Builds a fan mesh. Vertex 0 is the origin, and vertex k lies at angle 90 + step * (k - 1)
    /// with radius value * 0.73, where a null value counts as 1. Each value adds triangle (0, k +
    /// 1, k), and the last closes the loop with (0, 1, k). For six values that gives (0,2,1)
    /// through (0,6,5) plus (0,1,6).
    /// </summary>
    private void SetMesh(MeshFilter meshFilter, IEnumerable<int?> status)
    {
        // サンプルの値はLightからはじまる六角形の耐性
        meshFilter.sharedMesh = new Mesh();
        var mesh = meshFilter.sharedMesh;

        var drawOffsetAngle = 360 / status.Count();

        var setVertices = new List<Vector3>();
        var setTriangles = new List<int>();

        var drawIndex = 1;

        // 原点
        setVertices.Add(new Vector3(0.0f, 0.0f, 0f));

        foreach (var s in status)
        {
            var tempValue = s ?? 1;
            setVertices.Add(this.Rotate2D(tempValue * scale, (startAngle + (drawOffsetAngle * (drawIndex - 1)))));
            setTriangles.AddRange(drawIndex == status.Count() ? new[] { 0, 1, drawIndex } : new[] { 0, drawIndex + 1, drawIndex });
            drawIndex++;
        }

        mesh.vertices = setVertices.ToArray();
        mesh.triangles = setTriangles.ToArray();
    }

    /// <summary>
    /// Converts polar to local x/y with z 0; angle 90 and length 10 give (0, 10, 0).
    /// </summary>
    private Vector3 Rotate2D(float len, float angle)
    {
        var n = angle * Mathf.Deg2Rad;

        var x = Mathf.Cos(n) * len;
        var y = Mathf.Sin(n) * len;

        return new Vector3(x, y, 0);
    }
}
