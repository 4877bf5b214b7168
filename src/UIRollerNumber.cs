/*
 * Animates a label's number toward a target so that each roll lasts about half a second, whatever
 * the distance.
 */
using UnityEngine;

/// <summary>
/// A number label that rolls to a new value over a few frames.
/// </summary>
public class UIRollerNumber : MonoBehaviour
{
	const float RollSeconds = 0.5f;

	UILabel mLabel;
	float mShown;
	int mTarget;
	float mStep;

	// 1234567 -> "1 234 567"
	public static string NumBlank(int num)
	{
		return num.ToString("#,0", System.Globalization.CultureInfo.InvariantCulture).Replace(',', ' ');
	}

	void Awake()
	{
		mLabel = GetComponent<UILabel>();
		mLabel.text = NumBlank(0);
	}

	public void SetNumber(int num)
	{
		mTarget = num;
		mShown = num;
		mLabel.text = NumBlank(num);
	}

	public void RollTo(int num)
	{
		mTarget = num;
		// Speed is distance over RollSeconds, taken from the value shown now: rolling from 100 to
		// 600 moves 1000 per second, and Update snaps to the target on the last frame so it never
		// overshoots.
		mStep = Mathf.Abs(num - mShown) / RollSeconds;
	}

	void Update()
	{
		if (mShown == mTarget)
			return;
		float step = mStep * Time.deltaTime;
		mShown = Mathf.Abs(mTarget - mShown) <= step ? mTarget : mShown + (mTarget > mShown ? step : -step);
		mLabel.text = NumBlank(Mathf.RoundToInt(mShown));
	}
}
