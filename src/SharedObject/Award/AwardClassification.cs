using System.Collections.Generic;
using System.Linq;

namespace Common.SharedObject.Award
{
    /// <summary>
    /// Weights award names for ranking, from Oscars at 4 down to Césars at 1. GetClassification
    /// lowercases the name and returns the weight of the first key it contains, or 0 when none
    /// match. For example, "Festival de Cannes" gives 2.
    /// </summary>
    public class AwardClassification : Dictionary<string, int>, IAwardClassification
    {
        public AwardClassification()
        {
            Add("oscars", 4);
            Add("golden globes", 3);
            Add("cannes", 2);
            Add("césars", 1);
        }

        public int GetClassification(string name)
        {
            return this.Where(keyValuePair => name.ToLower().Contains(keyValuePair.Key)).Select(keyValuePair => keyValuePair.Value).FirstOrDefault();
        }
    }
}
