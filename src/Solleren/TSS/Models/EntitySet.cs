/*
 * Keeps an in-memory list of entities keyed by EntityId. Init fills the list all at once, usually
 * through LoadIfInvalid, which runs the subclass's Load coroutine only while the set is not valid.
 * Replace and RemoveByIds then edit single items. Each change moves UpdateTime forward and raises
 * Updated with the affected items, and Init raises Loaded just before that. Clear and Invalidate
 * drop validity so that the next LoadIfInvalid loads again. Readers always get copies of the list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Solleren.TSS.RPC;

namespace Solleren.TSS.Models
{
	/// <summary>
	/// EntityId をキーにしたエンティティの集合。
	/// 一度読み込んだ内容はメモリに保持し、Invalidate されるまで LoadIfInvalid は何もしない。
	/// </summary>
	public abstract class EntitySet<T> : IEnumerable<T> where T : IEntityItem
	{
		/// <summary>
		/// Updated イベントで通知される変更の種類
		/// </summary>
		public enum EntitySetUpdateType
		{
			Init,
			Replace,
			Remove,
			Clear,
		}

		private readonly List<T> _list = new List<T>();
		/// <summary>
		/// Only Init sets this to true, and Clear and Invalidate reset it. Replace and RemoveByIds
		/// leave it unchanged.
		/// </summary>
		private bool _isValid;

		/// <summary>
		/// 要素の追加・差し替え・削除のたびに呼ばれる
		/// </summary>
		public event Action<EntitySetUpdateType, IEnumerable<T>> Updated;

		/// <summary>
		/// Init（読み込み完了）のたびに呼ばれる
		/// </summary>
		public event Action<IEnumerable<T>> Loaded;

		/// <summary>
		/// 最後に内容が変わった時刻
		/// </summary>
		public DateTime UpdateTime { get; private set; }

		/// <summary>
		/// 読み込み済みで、無効化されていないか
		/// </summary>
		public bool IsValid
		{
			get { return _isValid; }
		}

		/// <summary>
		/// 保持しているリスト（コピー）
		/// </summary>
		protected List<T> Cache
		{
			// Each read makes a new copy, so event handlers and enumerations cannot change the
			// set, and later edits do not break them.
			get { return new List<T>(_list); }
		}

		public int Count
		{
			get { return _list.Count; }
		}

		/// <summary>
		/// サーバーから全件を読み込む。派生クラスが読み込み方法を与える。
		/// 既定では何も読み込まず、空の一覧で完了する。
		/// </summary>
		protected virtual IEnumerator Load(Action<IList<T>> Loaded, Action OnError)
		{
			Loaded(new List<T>());
			yield break;
		}

		/// <summary>
		/// 無効なときだけ読み込む。読み込み済みなら何もしない。
		/// </summary>
		public IEnumerator LoadIfInvalid()
		{
			if (_isValid)
				yield break;

			// The success callback goes straight to Init, which marks the set valid. The error
			// callback does nothing, so unless Load calls its success callback the set stays
			// invalid and the next call tries again.
			var routine = Load(list => Init(list), () => { });
			if (routine == null)
				yield break;
			// Steps the subclass's routine by hand and passes on each value it yields, so the
			// outer scheduler waits on them as its own.
			while (routine.MoveNext())
				yield return routine.Current;
		}

		/// <summary>
		/// 次の LoadIfInvalid で読み込み直すようにする
		/// </summary>
		public void Invalidate()
		{
			_isValid = false;
		}

		/// <summary>
		/// 内容を丸ごと置き換えて有効にする
		/// </summary>
		public void Init(IEnumerable<T> items)
		{
			_list.Clear();
			if (items != null)
				_list.AddRange(items.Where(x => x != null));
			_isValid = true;
			Touch();
			var loaded = Loaded;
			if (loaded != null)
				loaded(Cache);
			Raise(EntitySetUpdateType.Init, Cache);
		}

		/// <summary>
		/// 空にする（無効化もする）
		/// </summary>
		public void Clear()
		{
			_list.Clear();
			_isValid = false;
			Touch();
			Raise(EntitySetUpdateType.Clear, new T[0]);
		}

		public T GetById(int id)
		{
			return _list.FirstOrDefault(x => x.EntityId == id);
		}

		public List<T> GetList()
		{
			return Cache;
		}

		/// <summary>
		/// 同じ EntityId の要素を差し替える。無ければ追加する。
		/// </summary>
		public void Replace(T item)
		{
			Replace(new[] { item });
		}

		public void Replace(IEnumerable<T> items)
		{
			if (items == null)
				return;
			var replaced = new List<T>();
			foreach (var item in items)
			{
				if (item == null)
					continue;
				// Example: with ids [3, 5], an item with id 5 overwrites index 1 and keeps its
				// place, while an item with id 7 is added at the end.
				var index = _list.FindIndex(x => x.EntityId == item.EntityId);
				if (index >= 0)
					_list[index] = item;
				else
					_list.Add(item);
				replaced.Add(item);
			}
			Touch();
			Raise(EntitySetUpdateType.Replace, replaced);
		}

		public void RemoveById(int id)
		{
			RemoveByIds(new[] { id });
		}

		public void RemoveByIds(IEnumerable<int> ids)
		{
			var idSet = new HashSet<int>(ids);
			// The matches are collected before RemoveAll so the event can report what was removed.
			// Ids that are not present are ignored.
			var removed = _list.Where(x => idSet.Contains(x.EntityId)).ToList();
			_list.RemoveAll(x => idSet.Contains(x.EntityId));
			Touch();
			Raise(EntitySetUpdateType.Remove, removed);
		}

		private void Touch()
		{
			var now = DateTime.Now;
			// 同じ時刻で二度変わっても新旧を比べられるように、必ず進める
			UpdateTime = now > UpdateTime ? now : UpdateTime.AddTicks(1);
		}

		private void Raise(EntitySetUpdateType type, IEnumerable<T> items)
		{
			var updated = Updated;
			if (updated != null)
				updated(type, items);
		}

		public IEnumerator<T> GetEnumerator()
		{
			return Cache.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
}
