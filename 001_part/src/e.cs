/*
 * Runs a one-shot explosion when the object starts. It picks a random clip, sends damage messages
 * to every collider within explosionRadius, and emits particles for half a second if an emitter is
 * attached. It then destroys itself after the clip's length or after explosionTimeout.
 */
using UnityEngine;
using System.Collections;

public class e : MonoBehaviour {
	public float explosionRadius;			
	public float explosionPower;			
	public float explosionDamage;								
	public float explosionTimeout;			
	public bool destryObject;						
	public AudioClip[] explosionSounds;		
	
	public e () {
		this.explosionRadius = 5.0F;
		this.explosionPower = 10.0F;
		this.explosionDamage = 100.0F;
		this.explosionTimeout = 2.0F;
		this.destryObject = true;
	}
	
	public IEnumerator Start () {
		this.PlaySounds();
		var explosionPos = this.transform.position;		
		var colliders = Physics.OverlapSphere(explosionPos, this.explosionRadius);
		for (int i = 0; i < colliders.Length; i++) {
			var hit = colliders[i];
			var closestPoint = hit.ClosestPointOnBounds(explosionPos);
			var distance = Vector3.Distance(closestPoint, explosionPos);
			// Damage falls off linearly from the nearest bounds point: radius 5 and damage 100
			// give a collider 2 units away (1 - 0.4) * 100 = 60.
			var hitPoints = 1.0F - Mathf.Clamp01(distance / this.explosionRadius);
			hitPoints = hitPoints * this.explosionDamage;
			// DontRequireReceiver skips objects that lack these handlers without an error.
			hit.SendMessageUpwards("ApplyDamage", hitPoints, SendMessageOptions.DontRequireReceiver);
			hit.SendMessageUpwards("PlayerDamage", hitPoints, SendMessageOptions.DontRequireReceiver);
			hit.SendMessageUpwards("Exploasion", hitPoints, SendMessageOptions.DontRequireReceiver);
			if (hit.transform.tag == "Untagged")
				hit.SendMessageUpwards("Exploasion", hitPoints, SendMessageOptions.DontRequireReceiver);
		}
		colliders = Physics.OverlapSphere(explosionPos, this.explosionRadius);
		if (particleEmitter) {
			particleEmitter.emit = true;
			yield return new WaitForSeconds(0.5F);
			particleEmitter.emit = false;
		}
		if (audio && explosionSounds.Length > 0) {
			// audio.clip is the clip PlaySounds picked, and this branch destroys the object
			// whatever destryObject holds.
			yield return new WaitForSeconds(audio.clip.length);
			Destroy(this.gameObject);
		}
		else if (destryObject)
			Destroy(this.gameObject, this.explosionTimeout);
	}
	
	public void Update () {
		// While "Blood" is 1, every frame schedules another reset 0.2 seconds later, and the first
		// one to fire sets it to 0.
		if (PlayerPrefs.GetInt("Blood") == 1) {
			Invoke("Bloodtex_false", 0.2F);
		}
	}
	
	public void PlaySounds () {
		if (explosionSounds.Length > 0) {
			audio.clip = explosionSounds[Random.Range(0, explosionSounds.Length)];
			if (PlayerPrefs.GetString("Sound Status") == "True")
				audio.Play();
		}
	}
	
	public void Bloodtex_false () {
		PlayerPrefs.SetInt("Blood", 0);
	}
}
