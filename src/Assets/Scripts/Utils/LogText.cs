/*
 * Fades a UI log text: each half-second tick recolours it from Colors and nudges it up and right
 * until it is destroyed.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
namespace Utils
{
	public class LogText : MonoBehaviour
	{
		int _ttl = 2;
		
		public Color[] Colors = new Color[3];

		void Start () {
			StartCoroutine (LogTickTimer ());
		}

		IEnumerator LogTickTimer() {
			while (Application.isPlaying) {
				yield return new WaitForSeconds (0.5f);
				Dissipate ();
			}
		}

		public void Dissipate()
		{
			// With _ttl starting at 2, the first tick uses Colors[1], the second Colors[0], and
			// the third destroys the object.
			if (_ttl == 0) {
				Kill ();
				return;
			}

			var text = GetComponent<Text>();
			text.color = Colors [_ttl - 1];
			var pos = GetComponent<Transform>().position;
			pos.x += 0.25f;
			pos.y += 0.25f;
			GetComponent<Transform>().position = pos;
			_ttl --;

		}

		public void Kill()
		{
			StopCoroutine (LogTickTimer ());
			Destroy(gameObject);
		}
	}
}
