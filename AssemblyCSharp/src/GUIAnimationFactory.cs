namespace AssemblyCSharp
{
    /// <summary>
    /// Makes the animation a description asks for, run by the given interpolator.
    /// </summary>
    public class GUIAnimationFactory
    {
        public GUIComponentAnimation Create(IGameInterpolator interpolator, GUIAnimationInfo animation)
        {
            return new GUIRotateAnimation(animation.From, animation.To, interpolator);
        }
    }
}
