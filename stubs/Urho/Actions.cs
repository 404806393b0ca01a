// Stand-in for UrhoSharp (Urho.Actions): timed node actions. No frames are drawn, so an action
// run by Node.RunActionsAsync takes its end state at once.
namespace Urho.Actions
{
    /// <summary>An action that takes <see cref="Duration"/> seconds.</summary>
    public abstract class FiniteTimeAction
    {
        protected FiniteTimeAction(float duration)
        {
            Duration = duration;
        }

        public float Duration { get; }

        /// <summary>Gives the node the state the action ends in.</summary>
        internal abstract void Finish(Node node);
    }

    /// <summary>Moves the node to a position.</summary>
    public class MoveTo : FiniteTimeAction
    {
        private readonly Vector3 position;

        public MoveTo(float duration, Vector3 position) : base(duration)
        {
            this.position = position;
        }

        internal override void Finish(Node node) => node.Position = position;
    }

    /// <summary>Turns the node to a rotation given as Euler angles in degrees.</summary>
    public class RotateTo : FiniteTimeAction
    {
        private readonly Quaternion rotation;

        public RotateTo(float duration, float pitch, float yaw, float roll) : base(duration)
        {
            rotation = new Quaternion(pitch, yaw, roll);
        }

        internal override void Finish(Node node) => node.Rotation = rotation;
    }

    /// <summary>Scales the node uniformly.</summary>
    public class ScaleTo : FiniteTimeAction
    {
        private readonly float scale;

        public ScaleTo(float duration, float scale) : base(duration)
        {
            this.scale = scale;
        }

        internal override void Finish(Node node) => node.SetScale(scale);
    }
}
