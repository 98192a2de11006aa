/*
 * Base for the side-panel views that AreaDungeonViewController drives, with the controller passed
 * in as viewEventInterface. Open activates the GameObject, reports OnOpened to the controller and
 * then runs the subclass hook. Close runs its hook first, hides the object unless ignoreDeactivate
 * is set, and then reports OnClosed.
 */
using UnityEngine;
using Solleren.Util;

public class AreaDungeonView : MonoBehaviour
{
	private AreaDungeonViewEventInterface viewEventInterface;
	protected IAreaDungeonAction actionInterface;
	protected IAreaDungeonInformation infoInterface;
	protected bool ignoreDeactivate;

	public void Initialize(AreaDungeonViewEventInterface viewEventInterface, IAreaDungeonAction actionInterface, IAreaDungeonInformation infoInterface)
	{
		this.viewEventInterface = viewEventInterface;
		this.actionInterface = actionInterface;
		this.infoInterface = infoInterface;
	}

	public virtual void PrePareToOpen()
	{
	}

	public void Open()
	{
		if (!Utility.IsActive(gameObject))
		{
			Utility.SetActiveSelf(gameObject, true);
		}

		if (viewEventInterface != null)
		{
			viewEventInterface.OnOpened(this);
		}
		OnOpened();
	}

	public void Close()
	{
		OnClosing();

		if (!ignoreDeactivate && Utility.IsActive(gameObject))
		{
			Utility.SetActiveSelf(gameObject, false);
		}

		if (viewEventInterface != null)
		{
			viewEventInterface.OnClosed(this);
		}
	}

	public void ForceClose()
	{
		actionInterface.CloseView();
	}

	public void Release()
	{
		Destroy(gameObject);
	}

	/// <summary>
	/// The default answers CanBeClosed at once. A subclass can return CheckWhetherCanBeClosed to be
	/// asked again on the controller's next step, or CannotBeClosed to refuse.
	/// </summary>
	public virtual AreaDungeonViewController.ClosingStateType CheckWhetherCanBeClosedProcess(AreaDungeonViewController.AreaDungeonViewType nextViewType)
	{
		return AreaDungeonViewController.ClosingStateType.CanBeClosed;
	}

	public virtual void CheckedWhetherCanBeClosedProcess()
	{
	}

	protected virtual void OnOpened()
	{
	}

	protected virtual void OnClosing()
	{
	}
}
