/*
 * Blinks a key image by swapping sprites on a timer. The pressed sprite stays for alarm seconds
 * and the other for wait seconds; the first swap comes after wait.
 */
using UnityEngine;
using UnityEngine.UI;

public class Key : MonoBehaviour {
	
	public float alarm;
	public float wait;
	private float time;
	private Image key;
	public Sprite pressed;
	public Sprite pressedNot;

	void Start () {
		time=wait;	key=GetComponent<Image>();
	}

	void Update () {
		time-=1*Time.deltaTime;
		if (time<=0){
			if (key.sprite==pressed){
				key.sprite=pressedNot;
				time=wait;
			}else{
				key.sprite=pressed;
				time=alarm;
			}
		}
	}
}
