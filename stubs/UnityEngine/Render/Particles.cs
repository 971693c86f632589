// Part of the stand-in for the Unity engine: ParticleSystem (state, modules and a particle list that Emit/Simulate change; nothing drawn) and ParticleSystemRenderer.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum ParticleSystemSimulationSpace { Local = 0, World = 1, Custom = 2 }
    public enum ParticleSystemStopBehavior { StopEmittingAndClear = 0, StopEmitting = 1 }
    public enum ParticleSystemCurveMode { Constant = 0, Curve = 1, TwoCurves = 2, TwoConstants = 3 }
    public enum ParticleSystemRenderMode { Billboard = 0, Stretch = 1, HorizontalBillboard = 2, VerticalBillboard = 3, Mesh = 4, None = 5 }

    public class ParticleSystem : Component
    {
        sealed class State
        {
            public float duration = 5f, simulationSpeed = 1f, gravityModifier;
            public bool loop = true, playOnAwake = true, emissionEnabled = true;
            public int maxParticles = 1000;
            public MinMaxCurve startLifetime = 5f, startSpeed = 5f, startSize = 1f, startRotation = 0f, rateOverTime = 10f;
            public MinMaxGradient startColor = new MinMaxGradient(Color.white);
            public ParticleSystemSimulationSpace simulationSpace;
            public Burst[] bursts = new Burst[0];
        }

        readonly State state = new State();
        [NonSerialized] readonly List<Particle> particles = new List<Particle>();
        [NonSerialized] bool playing, paused;

        public MainModule main => new MainModule(this);
        public EmissionModule emission => new EmissionModule(this);

        public bool isPlaying => playing && !paused;
        public bool isPaused => paused;
        public bool isStopped => !playing && !paused && particles.Count == 0;
        public bool isEmitting => playing && !paused && state.emissionEnabled;
        public int particleCount => particles.Count;
        public float time { get; set; }
        public uint randomSeed { get; set; }
        public bool useAutoRandomSeed { get; set; } = true;

        public void Play() => Play(true);
        public void Play(bool withChildren)
        {
            // The withChildren argument is ignored and no child systems are started, unlike Unity,
            // which also plays child particle systems when it is true.
            if (!playing || paused) { if (!paused) { time = 0f; EmitBursts(-1f, 0f); } }
            playing = true; paused = false;
        }

        public void Stop() => Stop(true, ParticleSystemStopBehavior.StopEmitting);
        public void Stop(bool withChildren) => Stop(withChildren, ParticleSystemStopBehavior.StopEmitting);
        public void Stop(bool withChildren, ParticleSystemStopBehavior stopBehavior)
        {
            playing = false; paused = false;
            if (stopBehavior == ParticleSystemStopBehavior.StopEmittingAndClear) particles.Clear();
        }

        public void Pause() => Pause(true);
        public void Pause(bool withChildren) { if (playing) paused = true; }
        public void Clear() => Clear(true);
        public void Clear(bool withChildren) { particles.Clear(); }
        public bool IsAlive() => IsAlive(true);
        public bool IsAlive(bool withChildren) => playing || particles.Count > 0;

        public void Emit(int count)
        {
            for (int i = 0; i < count && particles.Count < state.maxParticles; i++)
            {
                // Each particle takes the constantMax of every start curve. Curves and min-max
                // ranges are never sampled, so a TwoConstants start speed of 2 to 8 always gives
                // 8, whereas Unity picks a value in the range.
                float life = state.startLifetime.constantMax;
                var p = new Particle
                {
                    position = state.simulationSpace == ParticleSystemSimulationSpace.World ? transform.position : Vector3.zero,
                    velocity = (state.simulationSpace == ParticleSystemSimulationSpace.World ? transform.forward : Vector3.forward) * state.startSpeed.constantMax,
                    startLifetime = life,
                    remainingLifetime = life,
                    startSize = state.startSize.constantMax,
                    startColor = state.startColor.color,
                    rotation = state.startRotation.constantMax
                };
                particles.Add(p);
            }
        }

        void EmitBursts(float from, float to)
        {
            if (!state.emissionEnabled) return;
            foreach (var b in state.bursts)
                if (b.time > from && b.time <= to) Emit((int)Math.Round(b.count.constantMax));
        }

        // Advances the particles by t seconds (moving them and ageing them out) and emits what falls in that time.
        public void Simulate(float t) => Simulate(t, true, true, true);
        public void Simulate(float t, bool withChildren) => Simulate(t, withChildren, true, true);
        public void Simulate(float t, bool withChildren, bool restart) => Simulate(t, withChildren, restart, true);
        public void Simulate(float t, bool withChildren, bool restart, bool fixedTimeStep)
        {
            if (restart) { particles.Clear(); time = 0f; EmitBursts(-1f, 0f); }
            float dt = t * state.simulationSpeed;
            float start = time;
            time += dt;
            if (state.emissionEnabled)
            {
                EmitBursts(start, time);
                Emit((int)(Math.Floor(time * state.rateOverTime.constantMax) - Math.Floor(start * state.rateOverTime.constantMax)));
            }
            // Gravity here is a fixed 9.81 downward scaled by gravityModifier, whereas Unity
            // scales Physics.gravity by it.
            Vector3 g = new Vector3(0f, -9.81f * state.gravityModifier, 0f);
            for (int i = particles.Count - 1; i >= 0; i--)
            {
                Particle p = particles[i];
                p.velocity += g * dt;
                p.position += p.velocity * dt;
                p.rotation += p.angularVelocity * dt;
                p.remainingLifetime -= dt;
                if (p.remainingLifetime <= 0f) particles.RemoveAt(i); else particles[i] = p;
            }
            if (!state.loop && time >= state.duration) playing = false;
            if (state.loop && state.duration > 0f && time >= state.duration) time %= state.duration;
        }

        public int GetParticles(Particle[] particles) => GetParticles(particles, particles.Length, 0);
        public int GetParticles(Particle[] particles, int size) => GetParticles(particles, size, 0);
        public int GetParticles(Particle[] particles, int size, int offset)
        {
            int n = Math.Max(0, Math.Min(Math.Min(size, particles.Length), this.particles.Count - offset));
            this.particles.CopyTo(offset, particles, 0, n);
            return n;
        }

        public void SetParticles(Particle[] particles) => SetParticles(particles, particles.Length, 0);
        public void SetParticles(Particle[] particles, int size) => SetParticles(particles, size, 0);
        public void SetParticles(Particle[] particles, int size, int offset)
        {
            size = Math.Min(size, particles.Length);
            if (this.particles.Count > offset) this.particles.RemoveRange(offset, this.particles.Count - offset);
            for (int i = 0; i < size && this.particles.Count < state.maxParticles; i++) this.particles.Add(particles[i]);
        }

        public struct MinMaxCurve
        {
            public MinMaxCurve(float constant) { mode = ParticleSystemCurveMode.Constant; constantMin = constantMax = constant; curveMultiplier = 1f; }
            public MinMaxCurve(float min, float max) { mode = ParticleSystemCurveMode.TwoConstants; constantMin = min; constantMax = max; curveMultiplier = 1f; }

            public ParticleSystemCurveMode mode { get; set; }
            public float constantMin { get; set; }
            public float constantMax { get; set; }
            public float curveMultiplier { get; set; }
            public float constant { get => constantMax; set { constantMax = value; constantMin = value; } }

            public float Evaluate(float time) => Evaluate(time, 1f);
            public float Evaluate(float time, float lerpFactor) =>
                mode == ParticleSystemCurveMode.TwoConstants ? constantMin + (constantMax - constantMin) * lerpFactor : constantMax;

            public static implicit operator MinMaxCurve(float constant) => new MinMaxCurve(constant);
        }

        public struct MinMaxGradient
        {
            public MinMaxGradient(Color color) { colorMin = colorMax = color; }
            public MinMaxGradient(Color min, Color max) { colorMin = min; colorMax = max; }
            public Color color { get => colorMax; set { colorMax = value; colorMin = value; } }
            public Color colorMin { get; set; }
            public Color colorMax { get; set; }
            public static implicit operator MinMaxGradient(Color color) => new MinMaxGradient(color);
        }

        public struct Burst
        {
            public Burst(float _time, short _count) : this(_time, new MinMaxCurve(_count)) { }
            public Burst(float _time, MinMaxCurve _count) { time = _time; count = _count; cycleCount = 1; repeatInterval = 0.01f; probability = 1f; }
            public float time { get; set; }
            public MinMaxCurve count { get; set; }
            public short minCount { get => (short)count.constantMin; set => count = new MinMaxCurve(value, count.constantMax); }
            public short maxCount { get => (short)count.constantMax; set => count = new MinMaxCurve(count.constantMin, value); }
            public int cycleCount { get; set; }
            public float repeatInterval { get; set; }
            public float probability { get; set; }
        }

        public struct Particle
        {
            public Vector3 position { get; set; }
            public Vector3 velocity { get; set; }
            public Vector3 angularVelocity3D { get; set; }
            public float angularVelocity { get => angularVelocity3D.z; set => angularVelocity3D = new Vector3(0f, 0f, value); }
            public Vector3 rotation3D { get; set; }
            public float rotation { get => rotation3D.z; set => rotation3D = new Vector3(0f, 0f, value); }
            public float startSize { get; set; }
            public Vector3 startSize3D { get => new Vector3(startSize, startSize, startSize); set => startSize = value.x; }
            public Color32 startColor { get; set; }
            public float startLifetime { get; set; }
            public float remainingLifetime { get; set; }
            public uint randomSeed { get; set; }
            public Vector3 axisOfRotation { get; set; }
            /// <summary>
            /// Size and colour stay at their start values for the particle's whole life here,
            /// unlike Unity, where modules such as size or colour over lifetime change them.
            /// </summary>
            public float GetCurrentSize(ParticleSystem system) => startSize;
            public Color32 GetCurrentColor(ParticleSystem system) => startColor;
        }

        // Module views write through to the system, as in Unity.
        public struct MainModule
        {
            readonly ParticleSystem ps;
            internal MainModule(ParticleSystem ps) { this.ps = ps; }
            State S => ps.state;
            public float duration { get => S.duration; set => S.duration = value; }
            public bool loop { get => S.loop; set => S.loop = value; }
            public bool playOnAwake { get => S.playOnAwake; set => S.playOnAwake = value; }
            public int maxParticles { get => S.maxParticles; set => S.maxParticles = value; }
            public MinMaxCurve startLifetime { get => S.startLifetime; set => S.startLifetime = value; }
            public MinMaxCurve startSpeed { get => S.startSpeed; set => S.startSpeed = value; }
            public MinMaxCurve startSize { get => S.startSize; set => S.startSize = value; }
            public MinMaxCurve startRotation { get => S.startRotation; set => S.startRotation = value; }
            public MinMaxGradient startColor { get => S.startColor; set => S.startColor = value; }
            public float gravityModifier { get => S.gravityModifier; set => S.gravityModifier = value; }
            public float simulationSpeed { get => S.simulationSpeed; set => S.simulationSpeed = value; }
            public ParticleSystemSimulationSpace simulationSpace { get => S.simulationSpace; set => S.simulationSpace = value; }
        }

        public struct EmissionModule
        {
            readonly ParticleSystem ps;
            internal EmissionModule(ParticleSystem ps) { this.ps = ps; }
            State S => ps.state;
            public bool enabled { get => S.emissionEnabled; set => S.emissionEnabled = value; }
            public MinMaxCurve rateOverTime { get => S.rateOverTime; set => S.rateOverTime = value; }
            public float rateOverTimeMultiplier { get => S.rateOverTime.constantMax; set => S.rateOverTime = value; }
            public int burstCount { get => S.bursts.Length; set => Array.Resize(ref S.bursts, Math.Max(0, value)); }
            public void SetBursts(Burst[] bursts) => SetBursts(bursts, bursts.Length);
            public void SetBursts(Burst[] bursts, int size) { S.bursts = new Burst[Math.Min(size, bursts.Length)]; Array.Copy(bursts, S.bursts, S.bursts.Length); }
            public int GetBursts(Burst[] bursts) { int n = Math.Min(bursts.Length, S.bursts.Length); Array.Copy(S.bursts, bursts, n); return n; }
            public Burst GetBurst(int index) => S.bursts[index];
            public void SetBurst(int index, Burst burst) { S.bursts[index] = burst; }
        }
    }

    public class ParticleSystemRenderer : Renderer
    {
        public ParticleSystemRenderMode renderMode { get; set; }
        public float minParticleSize { get; set; }
        public float maxParticleSize { get; set; } = 0.5f;
        public Mesh mesh { get; set; }
        public Material trailMaterial { get; set; }
        public float lengthScale { get; set; } = 2f;
        public float velocityScale { get; set; }
        public float sortingFudge { get; set; }
    }
}
