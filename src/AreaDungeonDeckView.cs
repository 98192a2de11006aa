/*
 * Opening this view immediately asks the action interface to switch to the deck scene.
 */
using UnityEngine;

public class AreaDungeonDeckView : AreaDungeonView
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
		actionInterface.ChangeScene(AreaDungeonController.CHANGE_SCENE_TYPE.DECK);
	}

	override protected void OnClosing()
	{
	}
}
