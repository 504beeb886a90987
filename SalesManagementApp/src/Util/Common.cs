using System;

namespace SalesManagement.Util
{
    public static class Common
    {
        /// <summary>
        /// The VAT in qty × unitPrice, rounded to 2 places. An exclusive price adds VAT on top
        /// (2 × 10.00 at 20% gives 4.00); an inclusive price already holds it (2 × 12.00 at 20%
        /// gives 4.00).
        /// </summary>
        public static decimal CalculateVAT(decimal qty, decimal unitPrice, decimal vatPercentage, bool vatInclusive)
        {
            decimal amount = qty * unitPrice;
            decimal vat = vatInclusive
                ? amount * vatPercentage / (100 + vatPercentage)
                : amount * vatPercentage / 100;
            return Math.Round(vat, 2, MidpointRounding.AwayFromZero);
        }
    }
}
