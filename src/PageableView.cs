/*
 * Shows one page at a time from a list of page-building tasks, driven by a reactive page index.
 * Initialize stores the task factories and force-sets the index. In Start, each index change is
 * delayed one frame, filtered to valid pages, and turned into a task that the game model runs. A
 * successful task pushes its page into a subject, and consecutive pages are paired so that the
 * previous one is deactivated and the new one activated.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Solleren.Extensions;
using Solleren.IteratorTasks;
using Solleren.TSS.Models;
using UniRx;
using UnityEngine;

public class PageableView : MonoBehaviour
{
	private ReactiveProperty<int> _pageIndex;

	private BehaviorSubject<GameObject> _initializedPageSubject;

	private ReadOnlyReactiveProperty<GameObject> _initializedPage;

	private BehaviorSubject<GameObject> _activatedPageSubject;

	private ReadOnlyReactiveProperty<GameObject> _activatedPage;

	private List<Func<Task<GameObject>>> pageInitializers = new List<Func<Task<GameObject>>>();

	public ReactiveProperty<int> PageIndex
	{
		get
		{
			// Starts at -1, which IsAvailablePage rejects, so no page loads until Initialize sets
			// a real index.
			return _pageIndex ?? (_pageIndex = new ReactiveProperty<int>(-1));
		}
	}

	private BehaviorSubject<GameObject> InitializedPageSubject
	{
		get
		{
			return _initializedPageSubject ?? (_initializedPageSubject = new BehaviorSubject<GameObject>(null));
		}
	}

	private ReadOnlyReactiveProperty<GameObject> InitializedPage
	{
		get
		{
			// The null filter hides the subject's initial null, so only built pages reach the
			// pairing in Start.
			return _initializedPage ?? (_initializedPage = (from p in InitializedPageSubject
				where p != null
				select p).ToReadOnlyReactiveProperty<GameObject>());
		}
	}

	private BehaviorSubject<GameObject> ActivatedPageSubject
	{
		get
		{
			return _activatedPageSubject ?? (_activatedPageSubject = new BehaviorSubject<GameObject>(null));
		}
	}

	public ReadOnlyReactiveProperty<GameObject> ActivatedPage
	{
		get
		{
			return _activatedPage ?? (_activatedPage = (from p in ActivatedPageSubject
				where p != null
				select p).ToReadOnlyReactiveProperty());
		}
	}

	public int MaxPageIndex
	{
		get
		{
			return pageInitializers.Count - 1;
		}
	}

	public bool HasNextPage
	{
		get
		{
			return IsAvailablePage(PageIndex.Value + 1);
		}
	}

	public bool HasPrevPage
	{
		get
		{
			return IsAvailablePage(PageIndex.Value - 1);
		}
	}

	public bool IsAvailablePage(int pageIndex)
	{
		return 0 <= pageIndex && pageIndex <= MaxPageIndex;
	}

	public void Initialize(IEnumerable<Func<Task<GameObject>>> pageInitializers)
	{
		Initialize(pageInitializers, 0);
	}

	public void Initialize(IEnumerable<Func<Task<GameObject>>> pageInitializers, int initialPageIndex)
	{
		InitializePages(pageInitializers);
		InitializePageIndex(initialPageIndex);
	}

	private void InitializePageIndex(int initialPageIndex)
	{
		// Force-notify reloads the page even when the new index equals the current one.
		PageIndex.SetValueAndForceNotify(initialPageIndex);
	}

	private void InitializePages(IEnumerable<Func<Task<GameObject>>> pageInitializers)
	{
		this.pageInitializers = pageInitializers.ToList();
	}

	private void Start()
	{
		IObservable<Task<GameObject>> observable = PageIndex.DelayFrame(1).Where(delegate(int i)
			{
				return IsAvailablePage(i);
			})
			.Select(delegate(int i)
			{
				// A failed task pushes nothing, so the page already shown stays visible.
				return pageInitializers[i]().OnComplete(delegate(Task<GameObject> t)
				{
					if (t.Error == null)
					{
						InitializedPageSubject.OnNext(t.Result);
					}
				});
			});
		// Seeding with the current value, which is null at first, gives the first built page a
		// partner to pair with.
		InitializedPage.StartWith(InitializedPage.Value)
			.Pairwise((GameObject prev, GameObject current) => new { prev, current })
			.Subscribe(pair =>
			{
				Deactivate(pair.prev);
				Activate(pair.current);
			}).AddTo(this);
		// Each task produced for a valid index is passed to the current game model's StartTask.
		observable.Subscribe(delegate(Task<GameObject> tsk)
		{
			GameModel.Current.StartTask(tsk);
		}).AddTo(this);
	}

	private void Deactivate(GameObject obj)
	{
		Utility.SetActive(obj, false);
	}

	private void Activate(GameObject obj)
	{
		Utility.SetActive(obj, true);
	}
}
