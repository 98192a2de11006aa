using UnityEngine;
using Solleren.TSS.Models;

/// <summary>
/// タームデータ(Terms)の定義.
/// Resources のターム定義ファイル(キー TAB テキスト)を読み込み、ゲーム全体に提供する.
/// </summary>
public class TermDefinition : MonoBehaviour
{
    /// <summary>
    /// Resources 内のターム定義ファイルのパス.
    /// </summary>
    public const string ResourcePath = "Terms/terms";

    private static Terms _instance;

    /// <summary>
    /// 読み込み済みのタームデータ.
    /// Initialize より前に参照された場合はその時点で読み込む.
    /// </summary>
    public static Terms Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = Load();
            }
            return _instance;
        }
    }

    /// <summary>
    /// ターム定義ファイルを読み込み直す. CommonObject の初期化時に呼び出される.
    /// </summary>
    public void Initialize()
    {
        _instance = Load();
    }

    private static Terms Load()
    {
        var terms = new Terms();
        var asset = Resources.Load<TextAsset>(ResourcePath);
        terms.Load(asset.text);
        return terms;
    }
}
