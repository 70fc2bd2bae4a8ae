/*
 * Carries an array of forex rules in one public field.
 */
namespace AssemblyCSharp
{
    public class AppPlatformDataBody
    {
        public AppPlatformForexRule[] forexRules;
    }
}
