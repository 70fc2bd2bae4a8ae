using System;

namespace AssemblyCSharp
{
    /// <summary>
    /// Decides the amounts a money input may take: stepping, typed input, parsing and display.
    /// </summary>
    public interface IGameMoneyChangePolicy
    {
        event Action RefreshRequired;
        event Action Changed;
        decimal Add();
        decimal Decrease();
        decimal GetValue();
        decimal Input(decimal input);
        bool TryParseString(string value, out decimal res);
        string ValueToString(decimal value);
    }
}
