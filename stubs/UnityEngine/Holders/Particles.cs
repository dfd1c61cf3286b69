// Stand-in for the Unity engine: ParticleSystem and its modules (settings held; no particles are simulated).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum ParticleSystemTriggerEventType { Enter = 2 }
    public enum ParticleSystemStopBehavior { StopEmitting = 1 }

    public struct ParticleCollisionEvent
    {
        public Vector3 intersection { get; set; }
    }

    public class ParticleSystem : Component
    {
        public struct MinMaxCurve
        {
            public float constant { get; set; }
            public MinMaxCurve(float constant) : this() => this.constant = constant;
            public static implicit operator MinMaxCurve(float constant) => new MinMaxCurve(constant);
        }
        public struct Burst
        {
            public float repeatInterval { get; set; }
        }
        public struct Particle { }

        public class MainModule
        {
            public MinMaxCurve startSpeed { get; set; } = 5;
            public float startSpeedMultiplier { get => startSpeed.constant; set => startSpeed = value; }
            public MinMaxCurve gravityModifier { get; set; }
            public float gravityModifierMultiplier { get => gravityModifier.constant; set => gravityModifier = value; }
        }
        public class EmissionModule
        {
            Burst[] bursts = Array.Empty<Burst>();
            public int burstCount => bursts.Length;
            public void SetBursts(Burst[] b) => bursts = (Burst[])b.Clone();
            public int GetBursts(Burst[] b) { Array.Copy(bursts, b, Math.Min(b.Length, bursts.Length)); return bursts.Length; }
        }
        public class ShapeModule
        {
            public float angle { get; set; } = 25;
        }

        [NonSerialized] bool playing, paused, emitting;
        public MainModule main { get; } = new();
        public EmissionModule emission { get; } = new();
        public ShapeModule shape { get; } = new();
        public bool isPlaying => playing && !paused;
        public bool isEmitting => emitting && isPlaying;
        public bool isStopped => !playing;
        IEnumerable<ParticleSystem> Systems(bool withChildren) => withChildren ? GetComponentsInChildren<ParticleSystem>(true) : new[] { this };
        public void Play(bool withChildren = true) { foreach (var p in Systems(withChildren)) { p.playing = p.emitting = true; p.paused = false; } }
        /// <summary>
        /// Every stop behaviour ends playback at once, so isStopped turns true immediately; in
        /// Unity, StopEmitting keeps live particles running until they die.
        /// </summary>
        public void Stop(bool withChildren = true, ParticleSystemStopBehavior stopBehavior = ParticleSystemStopBehavior.StopEmitting) { foreach (var p in Systems(withChildren)) p.playing = p.emitting = p.paused = false; }
        public int GetCollisionEvents(GameObject go, List<ParticleCollisionEvent> collisionEvents) { collisionEvents.Clear(); return 0; }
        public int GetTriggerParticles(ParticleSystemTriggerEventType type, List<Particle> particles) { particles.Clear(); return 0; }
    }
}
