/*
 * Holds one customer identifier, given at construction, as a public long.
 */
namespace AssemblyCSharp
{
    public class AppCustomerSpecificData
    {
        public long id;

        public AppCustomerSpecificData(long id)
        {
            this.id = id;
        }
    }
}
