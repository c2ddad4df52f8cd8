/*
 * Emits from the attached particle emitter when this object collides with an object named
 * ParticleSystem01 or ParticleSystem02; both names trigger the same emit.
 */
using UnityEngine;

public class ParticleSystem : MonoBehaviour {

    public ParticleSystem particleSystem;
    public GameObject particleSystem01;
    public GameObject particleSystem02;

    public ParticleEmitter Bool;

    void OnCollisionEnter(Collision Col)
    {
        if (Col.gameObject.name == "ParticleSystem01")
        {
            particleEmitter.Emit();
        }
        if (Col.gameObject.name == "ParticleSystem02")
        {
            particleEmitter.Emit();
        }

    }
}
