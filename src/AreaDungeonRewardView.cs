/*
 * Opening this view immediately asks the action interface to switch to the reward scene.
 */
using UnityEngine;

public class AreaDungeonRewardView : AreaDungeonView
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
		actionInterface.ChangeScene(AreaDungeonController.CHANGE_SCENE_TYPE.REWARD);
	}

	override protected void OnClosing()
	{
	}
}
