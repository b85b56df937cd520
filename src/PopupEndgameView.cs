/*
 * The parts that the end-of-game result view shows and animates, grouped for PopupScript.
 */
using UnityEngine.UI;

[System.Serializable]
public class PopupEndgameView {
	public AvatarScript avatar;
	public ExperienceBarScript experienceBar;
	public Text goldIncreaseText;
	public Text goldText;
	public Text experienceText;
	public EndGameAnimation endGameAnimation;
	public ScaleAnimation goldScaleAnimation;
	public TextValueIncreaseAnimation goldIncreaseAnimation;
	public SimpleAlphaAnimation winnerCrownAnimation;
	public CrownControlScript crownControl;
}
