/*
 * Opening this view immediately asks the action interface to switch to the dungeon selection
 * scene.
 */
using UnityEngine;

public class AreaDungeonDungeonSelectionView : AreaDungeonView
{
	void Start()
	{

	}

	void Update()
	{
	}

	override public void PrePareToOpen()
	{

	}

	override protected void OnOpened()
	{
		actionInterface.ChangeScene(AreaDungeonController.CHANGE_SCENE_TYPE.SELECT);
	}

	override protected void OnClosing()
	{
	}
}
