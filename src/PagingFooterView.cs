/*
 * Footer for a PageableView on the same object. Its next and previous buttons step the view's page
 * index and are enabled only when a neighbouring page exists, while an optional label shows the
 * current page. Initialize passes the page tasks to the view and sets the button texts from term
 * definitions.
 */
using System;
using System.Collections.Generic;
using Solleren.IteratorTasks;
using UniRx;
using UnityEngine;

[RequireComponent(typeof(PageableView))]
public class PagingFooterView : MonoBehaviour
{
	private static readonly string DefaultCurrentPageFormat = "{0} / {1}";

	[SerializeField]
	private NGUIButton nextButton;

	[SerializeField]
	private NGUIButton prevButton;

	[SerializeField]
	private UILabel currentPage;

	/// <summary>
	/// The prefix is NGUI colour markup that renders the page text in black.
	/// </summary>
	private string currentPageFormat = "[000000]" + DefaultCurrentPageFormat;

	private Subject<Unit> _buttonStateChanged;

	private PageableView _pageableView;

	public NGUIButton NextButton
	{
		get
		{
			return nextButton;
		}
	}

	public NGUIButton PrevButton
	{
		get
		{
			return prevButton;
		}
	}

	public IObservable<Unit> ButtonStateChanged
	{
		get
		{
			return _buttonStateChanged ?? (_buttonStateChanged = new Subject<Unit>());
		}
	}

	public PageableView PageableView
	{
		get
		{
			if (_pageableView == null)
			{
				_pageableView = GetComponent<PageableView>();
			}
			return _pageableView;
		}
	}

	public void Initialize(IEnumerable<Func<Task<GameObject>>> pageInitializers)
	{
		PageableView.Initialize(pageInitializers);
		InitializeInternal(DefaultCurrentPageFormat);
	}

	private void InitializeInternal(string currentPageFormat)
	{
		this.currentPageFormat = "[000000]" + currentPageFormat;
		ResetButtonText();
	}

	public void ResetButtonText()
	{
		Solleren.TSS.Models.Terms instance = TermDefinition.Instance;
		ResetButtonText(instance.Next, instance.Prev);
	}

	public void ResetButtonText(string next, string prev)
	{
		NextButton.Text = next;
		PrevButton.Text = prev;
	}

	private void Start()
	{
		// The Where guard keeps clicks from moving the index past either end.
		RxUtility.OnClickAsObservable(nextButton).Where(delegate
		{
			return PageableView.HasNextPage;
		}).Subscribe(delegate
		{
			PageableView.PageIndex.Value++;
		}).AddTo(this);
		RxUtility.OnClickAsObservable(prevButton).Where(delegate
		{
			return PageableView.HasPrevPage;
		}).Subscribe(delegate
		{
			PageableView.PageIndex.Value--;
		}).AddTo(this);
		// A ReactiveProperty emits its current value on subscribe, so the buttons are enabled
		// correctly from the start.
		PageableView.PageIndex.Subscribe(delegate
		{
			nextButton.Button.isEnabled = PageableView.HasNextPage;
			prevButton.Button.isEnabled = PageableView.HasPrevPage;
			// Uses the field rather than the property, so no subject is created when nobody has
			// listened.
			if (_buttonStateChanged != null)
			{
				_buttonStateChanged.OnNext(Unit.Default);
			}
		}).AddTo(this);
		// The label is optional, and without it no page text is shown.
		if (currentPage != null)
		{
			(from i in PageableView.PageIndex
			select GetFormattedPageText(currentPageFormat, i, PageableView.MaxPageIndex)).Subscribe(delegate(string text)
			{
				currentPage.text = text;
			}).AddTo(this);
		}
	}

	private string GetFormattedPageText(string format, int pageIndex, int maxPageIndex)
	{
		// Converts to one-based numbers: index 2 with a maximum index of 4 shows as 3 / 5.
		return string.Format(format, pageIndex + 1, maxPageIndex + 1);
	}
}
