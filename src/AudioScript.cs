/*
 * Plays short sound effects through the one AudioSource on this GameObject; other scripts, such as
 * ButtonManager, find it on the object tagged MainCamera and call the method for the sound they
 * need. Every method puts its clip on that source and then calls Play, so a new sound stops
 * whatever clip the source was playing.
 */
using UnityEngine;

public class AudioScript : MonoBehaviour
{
    AudioSource sound;
    public AudioClip bulb, bullet, button, coin, collect, damage, eating, 
        die, explosion, fanfare, foil, heart, jump, lose, select, 
        star, supergun, surprise, trampoline, waterJump;
    
    /// <summary>
    /// The source is cached here, so none of the play methods can be used before Start has run.
    /// </summary>
    void Start()
    {
        sound = GetComponent<AudioSource>();
    }

    public void BulbAudio()
    {
        sound.clip = bulb;
        sound.Play();
    }
    public void BulletAudio()
    {
        sound.clip = bullet;
        sound.Play();
    }
    public void ButtonAudio()
    {
        sound.clip = button;
        sound.Play();
    }
    public void CoinAudio()
    {
        sound.clip = coin;
        sound.Play();
    }
    public void CollectAudio()
    {
        sound.clip = collect;
        sound.Play();
    }
    public void DamageAudio()
    {
        sound.clip = damage;
        sound.Play();
    }
    public void EatingAudio()
    {
        sound.clip = eating;
        sound.Play();
    }
    public void DieAudio()
    {
        sound.clip = die;
        sound.Play();
    }
    public void ExplosionAudio()
    {
        sound.clip = explosion;
        sound.Play();
    }
    public void FanfareAudio()
    {
        sound.clip = fanfare;
        sound.Play();
    }
    public void FoilAudio()
    {
        sound.clip = foil;
        sound.Play();
    }
    public void HeartAudio()
    {
        sound.clip = heart;
        sound.Play();
    }
    public void JumpAudio()
    {
        sound.clip = jump;
        sound.Play();
    }
    public void LoseAudio()
    {
        sound.clip = lose;
        sound.Play();
    }
    public void SelectAudio()
    {
        sound.clip = select;
        sound.Play();
    }
    public void StarAudio()
    {
        sound.clip = star;
        sound.Play();
    }
    public void SupergunAudio()
    {
        sound.clip = supergun;
        sound.Play();
    }
    public void SurpriseAudio()
    {
        sound.clip = surprise;
        sound.Play();
    }
    public void TrampolineAudio()
    {
        sound.clip = trampoline;
        sound.Play();
    }
    public void WaterJumpAudio()
    {
        sound.clip = waterJump;
        sound.Play();
    }
}
