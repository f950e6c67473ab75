/*
 * Static events link input, hero, fairy, enemies and interface without direct references. Senders
 * call a trigger method, and each subscriber adds its handler in Awake and removes it in
 * OnDestroy. Because the events are static, they outlive the scene, so a handler left subscribed
 * after its object is destroyed would still be called after a reload.
 */
using UnityEngine;

public class EventListener : MonoBehaviour {
	public delegate void HeroLifeChangeAction(int life);
	public static event HeroLifeChangeAction onHeroLifeChange;

	public delegate void GameOverAction();
	public static event GameOverAction onGameOver;

	public delegate void HeroMovementAction(float horizontal, float vertical);
	public static event HeroMovementAction onHeroMovement;
	
	public delegate void HeroAttackAction();
	public static event HeroAttackAction onHeroAttack;
	
	public delegate void HeroSpecialAction();
	public static event HeroSpecialAction onHeroSpecial;
	
	public delegate void FairyMovementAction(float horizontal, float vertical);
	public static event FairyMovementAction onFairyMovement;
	
	public delegate void FairyHighAction();
	public static event FairyHighAction onFairyHigh;
	
	public delegate void FairyLowAction();
	public static event FairyLowAction onFairyLow;
	
	/// <summary>
	/// Raised by the fairy spell script when its lyrics join to the string it checks for. That same
	/// script subscribes to it and clears its lyrics.
	/// </summary>
	public delegate void FairyNotASpellAction();
	public static event FairyNotASpellAction onFairyNotASpell;

	/// <summary>
	/// Raised by the hero attack detector. Every enemy life script receives it and compares the
	/// object with its own.
	/// </summary>
	public delegate void EnemyHitAction(GameObject enemy);
	public static event EnemyHitAction onEnemyHit;

	/// <summary>
	/// Raised by spider webs for whatever they touch and by cristal detectors for the object in
	/// range. The hero life script compares it with the hero.
	/// </summary>
	public delegate void BulletHitAction(GameObject hero);
	public static event BulletHitAction onBulletHit;

	/// <summary>
	/// Raised by any cristal's attack, so every cristal detector that holds an object reports it,
	/// not only the attacker's detector.
	/// </summary>
	public delegate void CristalAttackAction();
	public static event CristalAttackAction onCristalAttack;

	public static void triggerHeroMovement(float hor, float ver){
		// Raising an event with no subscribers throws, so each event, except the enemy hit, needs a
		// listener in the scene.
		onHeroMovement (hor, ver);
	}

	public static void triggerHeroAttack(){
		onHeroAttack ();
	}
	
	public static void triggerHeroSpecial(){
		onHeroSpecial();
	}
	
	public static void triggerFairyMovement(float hor, float ver){
		onFairyMovement (hor, ver);
	}
	
	public static void triggerFairyHigh(){
		onFairyHigh ();
	}
	
	public static void triggerFairyLow(){
		onFairyLow ();
	}
	
	public static void triggerFairyNotASpell(){
		onFairyNotASpell ();
	}

	public static void triggerEnemyHit(GameObject enemy){
		// Every enemy may have died and unsubscribed.
		onEnemyHit?.Invoke (enemy);
	}

	public static void triggerCristalAttack(){
		onCristalAttack ();
	}

	public static void triggerBulletHit(GameObject hero){
		onBulletHit(hero);
	}

	public static void triggerGameOver(){
		onGameOver();
	}

	public static void triggerHeroLifeChange(int life){
		onHeroLifeChange (life);
	}
}
