/// <summary>
/// 実行ファイルシーケンスの読み込みファイルの情報クラス
/// </summary>
public class LoadContentsMaster
{
	/// <summary>
	/// 読み込まれるファイル
	/// </summary>
	public enum LOAD_FILE_TYPE
	{
		/// <summary>
		/// USE_LOADED_STATUS reuses a file that was loaded before; NOT_USE_LOADED_STATUS loads it
		/// again.
		/// </summary>
		USE_LOADED_STATUS,		// 既に読み込み済みのファイルを参照する
		NOT_USE_LOADED_STATUS,	// 読み込み済みのデータは使用しない
		/// <summary>
		/// Count markers, not real values; LOAD_STATE_TYPE_MAX works the same way.
		/// </summary>
		LOAD_FILE_TYPE_MAX
	}

	/// <summary>
	/// 読み込むファイルの区分. アセンブリアプリのファイルは読み込み済みの状態を参照する.
	/// </summary>
	public static class CONTENTS_CATEGORY
	{
		public const LOAD_FILE_TYPE ASSEMBLY_APP = LOAD_FILE_TYPE.USE_LOADED_STATUS;
	}

	/// <summary>
	/// ロードの状態
	/// </summary>
	public enum LOAD_STATE_TYPE
	{
		NONE,			// 未読み
		REQUEST,		// 読み込み要求
		LOADING,		// 読み込み要求時の動作を開始している
		LOADED,			// 読み込み完了している
		NOT_FOUND,		// 見つからない
		ERROR,			// 読み込み失敗
		LOAD_STATE_TYPE_MAX
	}
	
	/// <summary>
	/// コンストラクタ
	/// </summary>
	/// <param name="destinationSceneName">Read destination scene name.</param>
	/// <param name="fileType">File type.</param>
	/// <param name="fileName">File name.</param>
	public LoadContentsMaster( string destinationSceneName, LOAD_FILE_TYPE fileType, string fileName )
	{
		DestinationSceneName = destinationSceneName;
		FileName = fileName;
		FileType = fileType;
		// Each new instance starts as not loaded; only ChangeLoadState moves it on.
		LoadStatus = LOAD_STATE_TYPE.NONE;
	}
	
	//===================================================================
	// パブリック
	//===================================================================
	
	/// <summary>
	/// 対象ファイルの読み込み状態を変更する
	/// </summary>
	/// <param name="stateType">State type.</param>
	public void ChangeLoadState( LOAD_STATE_TYPE stateType )
	{
		LoadStatus = stateType;
	}
	
	//===================================================================
	// プロパティ
	//===================================================================
	
	/// <summary>
	/// 読み込み先のシーン名
	/// </summary>
	/// <value>The name of the destination scene.</value>
	public string DestinationSceneName { get; set; }
	
	/// <summary>
	/// 読み込むファイル名
	/// </summary>
	/// <value>The name of the file.</value>
	public string FileName { get; set; }

	/// <summary>
	/// ファイルタイプ
	/// </summary>
	/// <value>The type of the file.</value>
	public LOAD_FILE_TYPE FileType { get; private set; }
	
	/// <summary>
	/// 対象ファイルの読み込み状態
	/// </summary>
	/// <value>The load status.</value>
	public LOAD_STATE_TYPE LoadStatus { get; private set; }
}
