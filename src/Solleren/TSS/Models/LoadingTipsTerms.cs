using System;
using System.Collections.Generic;
using System.Linq;

namespace Solleren.TSS.Models
{
    /// <summary>
    /// List of loading tips, handed out in shuffled order.
    /// </summary>
    public class LoadingTipsTerms
    {
		List<string> _loadingTips = new List<string>();
		System.Collections.Generic.Queue<string> _loadingTipsQueue = new System.Collections.Generic.Queue<string>();
        
		/// <summary>
		/// Initializes a new instance of the <see cref="Solleren.TSS.Models.LoadingTipsTerms"/> class.
		/// </summary>
		/// <param name="loadingTips">Loading tips text.</param>
		public LoadingTipsTerms( string loadingTips )
        {
			string[] newLoadingTips = loadingTips.Split('\n');	// 1行を要素にして、配列化する(行ごとに＼nが入っている)
			
			foreach( string loadingTip in newLoadingTips ) 
			{
				// Blank lines and lines starting with "/" are skipped, so "/" marks a comment line
				// in the tip file.
				if( string.IsNullOrEmpty( loadingTip ) == true )
				{
					continue;
				}

				if( loadingTip.StartsWith( "/" ) == true ) 
				{
					continue;
				}

				// エスケープされた改行を改行に置き換える
				string str = loadingTip.Replace("\\n", "\n");

				_loadingTips.Add(str);
			}
        }
		
		/// <summary>
		/// Gets the next loading tip, refilling the shuffled queue when it is empty.
		/// </summary>
		/// <returns>The loading tip, or an empty string if there is none.</returns>
		public string GetLoadingTip 
		{
			get 
			{
				if( _loadingTipsQueue.Count == 0 )	// 空になったら、詰めなおす
				{
					FillQueue();
				}
				
				// 取り出し
				if( _loadingTipsQueue.Count > 0 )
				{
					// Each tip comes up once per shuffled round before any repeats.
					return _loadingTipsQueue.Dequeue();
				}
				else
				{
					// With no tips at all, every call refills an empty queue and returns an empty
					// string.
					return string.Empty;
				}
			}
		}

		private void FillQueue()
		{
			_loadingTipsQueue.Clear();

			// シャッフル
			var randSortResult = from n in _loadingTips
				orderby Guid.NewGuid()
				select n;
			
			// 詰め替え
			foreach( var n in randSortResult )
			{
				_loadingTipsQueue.Enqueue(n);
			}
		}
    }
}
