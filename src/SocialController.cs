/*
 * Opens the social page and spawns a reload prefab whenever the game model raises an error. The
 * handler is detached on disposal.
 */
using Solleren.TSS.Constant;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using UnityEngine;

public class SocialController : Solleren.TSS.Infrastructure.EventDrivenBehavior
{
	[SerializeField] private GameObject reloadPrefab;
	
	private void Start()
	{
		GameModel.Current.Errored += ErrorResponsed;

		AddDisposable(GameModel.Current, x => {
			x.Errored -= ErrorResponsed;
		});

		GameModel.Current.OpenPage("/social/index");
	}

	private void ErrorResponsed()
	{
		Instantiate<GameObject>(reloadPrefab);
	}
}
