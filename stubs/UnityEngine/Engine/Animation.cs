// Stand-in for the engine's Animator and ParticleSystem: plain holders of the values set, nothing is animated or simulated.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        private readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        /// <summary>
        /// Any name is accepted and remembered here, while Unity's Animator holds only the
        /// parameters its controller defines, logs a warning for any other name and gives false
        /// from GetBool.
        /// </summary>
        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out bool value) && value;
    }

    public enum ParticleSystemScalingMode { Hierarchy = 0, Local = 1, Shape = 2 }
    public enum ParticleSystemSimulationSpace { Local = 0, World = 1, Custom = 2 }

    public class ParticleSystem : Component
    {
        public struct MinMaxCurve
        {
            public float constant { get; set; }
            public static implicit operator MinMaxCurve(float constant) => new MinMaxCurve { constant = constant };
        }

        public struct MinMaxGradient
        {
            public Color color { get; set; }
            public static implicit operator MinMaxGradient(Color color) => new MinMaxGradient { color = color };
        }

        // A view on the system's own values, as Unity's module structs are.
        public struct MainModule
        {
            private readonly ParticleSystem system;
            internal MainModule(ParticleSystem system) => this.system = system;

            public MinMaxGradient startColor { get => system.startColor; set => system.startColor = value; }
            public MinMaxCurve startLifetime { get => system.startLifetime; set => system.startLifetime = value; }
            public ParticleSystemScalingMode scalingMode { get => system.scalingMode; set => system.scalingMode = value; }
            public ParticleSystemSimulationSpace simulationSpace { get => system.simulationSpace; set => system.simulationSpace = value; }
            public int maxParticles { get => system.maxParticles; set => system.maxParticles = value; }
            public bool loop { get => system.loop; set => system.loop = value; }
        }

        public struct Particle
        {
            public Vector3 position { get; set; }
            public Vector3 velocity { get; set; }
            public Vector3 axisOfRotation { get; set; }
            public Vector3 angularVelocity3D { get; set; }
            public float remainingLifetime { get; set; }
            public float startLifetime { get; set; }
            public float startSize { get; set; }
            public Color32 startColor { get; set; }
            public uint randomSeed { get; set; }
        }

        public struct EmitParams
        {
            public Particle particle { get; set; }
            public Vector3 position { get; set; }
            public Vector3 velocity { get; set; }
            public float angularVelocity { get; set; }
            public float startLifetime { get; set; }
            public float startSize { get; set; }
            public Color32 startColor { get; set; }
            public uint randomSeed { get; set; }
        }

        private MinMaxGradient startColor = Color.white;
        private MinMaxCurve startLifetime = 5f;
        private ParticleSystemScalingMode scalingMode = ParticleSystemScalingMode.Local;
        private ParticleSystemSimulationSpace simulationSpace;
        private int maxParticles = 1000;
        private bool loop = true;
        private bool playing = true;

        public MainModule main => new MainModule(this);
        public bool isPlaying => playing;

        // Without a simulation emitted particles never die: the count only grows, up to maxParticles.
        public int particleCount { get; private set; }

        /// <summary>
        /// The emit parameters are ignored and only the count is kept, where Unity spawns each
        /// particle with the given position, velocity, size, colour and lifetime.
        /// </summary>
        public void Emit(EmitParams emitParams, int count) => particleCount = Mathf.Clamp(particleCount + count, 0, maxParticles);

        public void Play() => playing = true;
        public void Stop() => playing = false;
    }
}

namespace UnityEngine.Animations
{
    public enum Axis { None = 0, X = 1, Y = 2, Z = 4 }
}
