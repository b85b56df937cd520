/*
 * The experience bar of the result view: its fill shows how far the experience has come from the
 * start of the level towards the next one. addExperience fills it over time; passing the next
 * level raises the level shown, goes on towards the level after it and starts the level-up arrows.
 */
using UnityEngine;
using UnityEngine.UI;

public class ExperienceBarScript : MonoBehaviour {
	public RectTransform fill;
	public Text levelText;
	public LevelUpAnimation levelUpAnimation;
	public float time = 1f;
	bool working = false;
	double current;
	double target;
	double step;
	long levelStart;
	long next;
	long nextSecond;
	long level;

	public void setExperience(long current, long next, long level){
		this.current = current;
		this.next = next;
		this.level = level;
		levelStart = Data.SaveLoad.userData.getExpForLevel ((int)level);
		show ();
	}

	public void addExperience(long current, long next, long nextSecond, long addition, long level){
		setExperience (current, next, level);
		this.nextSecond = nextSecond;
		target = current + addition;
		step = addition * Time.fixedDeltaTime / time;
		working = true;
	}

	public void Stop(){
		working = false;
		levelUpAnimation.Stop ();
	}

	void FixedUpdate () {
		if (!working)
			return;
		current = System.Math.Min (current + step, target);
		if (current >= next) {
			level++;
			levelStart = next;
			next = nextSecond;
			levelUpAnimation.start ();
		}
		if (current >= target)
			working = false;
		show ();
	}

	void show(){
		fill.localScale = new Vector3 ((float)((current - levelStart) / (next - levelStart)), 1f, 1f);
		levelText.text = level.ToString ();
	}
}
