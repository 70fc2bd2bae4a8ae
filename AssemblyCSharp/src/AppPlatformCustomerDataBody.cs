/*
 * Groups an array of customers with a list of forex positions and a list of binary positions.
 */
using System.Collections.Generic;

namespace AssemblyCSharp
{
    public class AppPlatformCustomerDataBody
    {
        public AppPlatformCustomer[] customers;
        public List<AppPlatfromForexPosition> forexPositions;
        public List<AppPlatformBinaryPosition> binaryPositions;
    }
}
