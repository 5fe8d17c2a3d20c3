/*
 * Gives other scripts named calls for game sounds through three AudioSources. Most effects go to
 * source as PlayOneShot, which layers without replacing source.clip. Collision, drill and cutter
 * sounds are assigned to source.clip and started with Play, so starting one cuts off whichever of
 * them was playing. source1 is only ever stopped, and source2 carries the crane-part clip alone.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{

    public AudioSource source;
    public AudioSource source1;
    public AudioSource source2;
    public AudioClip buttonClip;
    public AudioClip horn;
    public AudioClip gameoverclip;
    public AudioClip gamecompleteclip;
    public AudioClip collision;
    public AudioClip carbreak;

    public AudioClip BlastSound;

    public AudioClip drillSound;
    public AudioClip cuttersound;
    public AudioClip firesound;
    public AudioClip StoneCollide;
    public AudioClip CranePart;

    void Start()
    {  
    }

    void Update()
    {
    }

    public void BlastSoundPlay()
    {
        source.PlayOneShot(BlastSound);
    }

    public void hornSound()
    {
        Debug.Log("horn sound play");
        source.PlayOneShot(horn);
    }


	
    public void playClickSound()
    {
		source.PlayOneShot(buttonClip);
    }

    public void playGameOverClip()
    {
        source.PlayOneShot(gameoverclip);
    }

    public void playGameCompClip()
    {
        source.PlayOneShot(gamecompleteclip);
    }

    public void playCollision()
    {
        Debug.Log("on play sound");
        source.clip = collision;
        source.Play();
    }
    public void stopbackgroundmusic()
    {
		source1.Stop ();
    }

    public void StopCollisionSound()
    {
        Debug.Log("on stop sound");
        // Stop halts source whatever clip is assigned, so this also stops a drill or cutter sound
        // that is playing on the same source.
        source.clip = collision;
        source.Stop();
    }

    public void playCarBreak()
    {
        source.PlayOneShot(carbreak);
      
    }

    public void drillSoundPlay()
    {
        source.clip = drillSound;
        source.Play();
    }

    public void cutterSoundPlay()
    {
        source.clip = cuttersound;
        source.Play();
    }

    public void drillSoundStop()
    {
        source.clip = drillSound;
        // Like the other stop calls on source, this ends any clip source is playing, not only the
        // drill clip.
        source.Stop();
    }

    public void cutterSoundStop()
    {
        source.clip = cuttersound;
        source.Stop();
    }

    public void FireSound()
    {
        source.PlayOneShot(firesound);
    }

    public void PlayCranePartsSound()
    {
        source2.clip = CranePart;
        source2.Play();
    }

    public void StopCranePartsSound()
    {
        // source2 holds only the crane-part clip, so stopping it affects nothing else.
        source2.Stop();
    }

    public void StoneCollidingSound()
    {
        source.PlayOneShot(StoneCollide);
    }
}
