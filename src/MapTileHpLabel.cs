/*
 * Labels an HP bar with the HP term on Awake; SetHPBar passes the value through, and Hide toggles
 * the whole object.
 */
using UnityEngine;
using EZGUI;

public class MapTileHpLabel : MonoBehaviour 
{
	[SerializeField] private UIProgressBar hpBar;
	[SerializeField] private SpriteText label;
    
	void Awake()
	{
		label.Text = TermDefinition.Instance.HP;
	}

	public void SetHPBar(float hp)
	{
		hpBar.Value = hp;
	}

	public void Hide(bool hide)
	{
		Utility.SetActive(gameObject, !hide);
	}
}
