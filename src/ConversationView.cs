/*
 * Types a '%'-separated message out page by page. SetMessage resets state and splits the pages,
 * FixedUpdate appends one character of the current page at a time while isStop is false, and OnTap
 * finishes the page, starts the next one, or, once the last page is fully shown, raises Completed.
 */
using System;
using UnityEngine;
using EZGUI;

public class ConversationView : MonoBehaviour
{
	[SerializeField]
	private SpriteText dialogText;

	[SerializeField]
	private UIButton tapButton;

	[SerializeField]
	private SimpleSprite modalScreen;

	[SerializeField]
	private UISlicedSprite window;

	private const float windowBottomPadding = 10f;

	private const float textOffsetY = 8f;

	/// <summary>
	/// FixedUpdate types when fps reaches fpsRate and then leaves it at 1, so with fpsRate 3 one
	/// character is added every third call.
	/// </summary>
	private int fps;

	private readonly int fpsRate = 3;

	private string[] words;

	private int index;

	private bool isFinish;

	private bool isStop = true;

	private char[] typingChar;

	private int count;

	private Action completed;
	public event Action Completed
	{
		add
		{
			this.completed = (Action)Delegate.Combine(this.completed, value);
		}
		remove
		{
			this.completed = (Action)Delegate.Remove(this.completed, value);
		}
	}

	public Vector2 WindowSize
	{
		set
		{
			this.SetWindow(value);
		}
	}

	public bool Modal
	{
		set
		{
			this.SetModal(value);
		}
	}

	private void Awake()
	{
		this.tapButton.SetInputDelegate(new EZInputDelegate(this.OnTap));
	}

	/// <summary>
	/// For size (452, 96) the window goes to y = -(150 - 48) = -102 and the text to y = -(152 - 96)
	/// = -56.
	/// </summary>
	private void SetWindow(Vector2 size)
	{
		this.window.SetSize(size.x, size.y);
		Vector3 windowOffset = default(Vector3);
		float windowYGap = 150f - size.y / 2f;
		windowOffset.y = -windowYGap;
		this.window.transform.localPosition = windowOffset;
		Vector3 textOffset = new Vector3(-171f, -56f, -0.02f);
		float textYGap = 152f - size.y;
		textOffset.y = -textYGap;
		this.dialogText.transform.localPosition = textOffset;
	}

	private void SetModal(bool modal)
	{
		this.modalScreen.Hide(!modal);
		Utility.SetActiveRecursively(this.modalScreen.gameObject, modal);
	}

	private void RaiseCompleted()
	{
		Action action = this.completed;
		if (action != null)
		{
			action();
		}
	}

	private void OnTap(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			this.count = 0;
			if (this.words != null)
			{
				if (!this.isFinish)
				{
					// Before the last page, a tap while typing shows the whole page and the next
					// tap clears it and starts the following one; on the last page a tap shows it
					// whole and sets isFinish, so the tap after that raises Completed.
					if (this.index < this.words.Length - 1)
					{
						if (!this.isStop)
						{
							this.dialogText.Text = this.words[this.index];
							this.isStop = true;
						}
						else
						{
							this.dialogText.Text = string.Empty;
							this.index++;
							this.isStop = false;
						}
					}
					else
					{
						this.index = this.words.Length - 1;
						this.dialogText.Text = this.words[this.index];
						this.isStop = true;
						this.isFinish = true;
					}
				}
				else
				{
					this.RaiseCompleted();
				}
			}
		}
	}

	private void FixedUpdate()
	{
		if (!this.isStop && this.fps >= this.fpsRate && this.words != null)
		{
			SpriteText spriteText = this.dialogText;
			// An empty page adds no character and counts as fully typed at once.
			if (this.words[this.index].Length > 0)
			{
				spriteText.Text += this.words[this.index].ToCharArray()[this.count];
			}
			// For "ab", count 0 types 'a', then count 1 types 'b' and reaches Length - 1, so
			// typing stops.
			if (this.count >= this.words[this.index].ToCharArray().Length - 1)
			{
				this.isStop = true;
				this.count = 0;
				if (this.index == this.words.Length - 1)
				{
					this.isFinish = true;
				}
			}
			else
			{
				this.count++;
			}
			this.fps = 0;
		}
		this.fps++;
	}

	public void SetMessage(string txt)
	{
		this.Reset();
		this.words = txt.Split(new char[]
		{
			'%'
		});
	}

	public void Reset()
	{
		this.dialogText.Text = string.Empty;
		this.isFinish = false;
		this.index = 0;
		this.count = 0;
		this.isStop = false;
	}
}
