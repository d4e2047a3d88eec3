// Stand-in for the StoreKit billing plug-in: it keeps each request and answers unpaid, always;
// nothing is ever bought or credited.
using System.Collections.Generic;

public static class StoreKitBinding
{
    public static readonly List<string> requests = new List<string>();

    public static void purchaseProduct(string productIdentifier, int quantity)
    {
        // Quantity is ignored here.
        requests.Add(productIdentifier);
    }

    public static void restoreCompletedTransactions()
    {
        requests.Add("restore");
    }
}
