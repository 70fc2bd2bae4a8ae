namespace SharedCode
{
    /// <summary>
    /// The two numbers of a money policy, as the configuration gives them.
    /// </summary>
    public class AppMoneyPolicyConfig
    {
        private int mAmount;
        private int mTailDigits;

        public AppMoneyPolicyConfig(int amount, int tailDigits)
        {
            mAmount = amount;
            mTailDigits = tailDigits;
        }
    }
}
