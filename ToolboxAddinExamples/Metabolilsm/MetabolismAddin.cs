/*
 * Derives metabolite SMILES from the parent chemical's SMILES by counting the uppercase characters
 * 'O', 'N' and 'S'. For each element with count n, it adds n products made of that letter followed
 * by 1 to n carbons. GetProducts returns null when there is no basket or chemical. Otherwise it
 * pairs each product with a null probability. AlternativeObserved always reports 1, and
 * GetProducts does not use its alternativeObserved argument.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Toolbox.Docking.Api.Control;
using Toolbox.Docking.Api.Objects.Metabolism;

namespace ToolboxAddinExamples.Metabolilsm
{
	public class MetabolismAddin : ITbMetabolism
	{
        public void Dispose()
        {

        }

        public int AlternativeObserved(ITbBasket target)
        {
            return 1;
        }

        public MetabolResult GetProducts(ITbBasket target, int alternativeObserved)
		{
            if (target?.Chemical == null)
            {
                return null;
            }

            var list = ProduceProducts(target.Chemical.Smiles);

            // Repeating null list.Count times keeps chemProb the same length as products.
            return new MetabolResult(products: list, chemProb: Enumerable.Repeat<float?>(null, list.Count));
		}

        private static List<string> ProduceProducts(string smiles)
        {
            var list = new List<string>();
            // The match is exact and case sensitive. For "OCCO" the count is 2, giving "OC" and
            // "OCC". A lowercase aromatic 'o' is not counted, while the 'S' in "[Si]" is.
            if (smiles.Contains("O"))
            {
                var countO = smiles.Count(ch => ch.Equals('O'));
                for (int i = 0; i < countO; i++)
                {
                    list.Add("O" + string.Join("", Enumerable.Repeat("C", i + 1)));
                }
            }
            if (smiles.Contains("N"))
            {
                var countN = smiles.Count(ch => ch.Equals('N'));
                for (int i = 0; i < countN; i++)
                {
                    list.Add("N" + string.Join("", Enumerable.Repeat("C", i + 1)));
                }
            }
            if (smiles.Contains("S"))
            {
                var countS = smiles.Count(ch => ch.Equals('S'));
                for (int i = 0; i < countS; i++)
                {
                    list.Add("S" + string.Join("", Enumerable.Repeat("C", i + 1)));
                }
            }
            // Products come in O, N, S order, and the list is empty when none of the three letters
            // appears.
            return list;
        }
    }
}
