/*
 * Returns predefined characteristics for materials listed by an IFixedMaterial definition. The
 * constructor creates one instance of each implementing class in this assembly, and
 * GetCharacteristics asks the first definition whose MaterialNumbers contains the number.
 * ContainsFixedMaterialDefinition is true only when that yields a non-empty list.
 */
using DataHubCommon.Model;
using DataHubQueryLib.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace DataHubQueryLib
{
    public class FixedMaterialsCatalog
    {
        private List<IFixedMaterial> AllMaterials { get; set; }

        public FixedMaterialsCatalog()
        {
            AllMaterials = new List<IFixedMaterial>();

            Assembly asm = Assembly.GetExecutingAssembly();
            foreach (Type t in asm.GetTypes())
            {
                if (t.IsClass && (typeof(IFixedMaterial).IsAssignableFrom(t)))
                {
                    AllMaterials.Add((IFixedMaterial)Activator.CreateInstance(t));
                }
            }
        }

        public List<Characteristic> GetCharacteristics(string materialNumber)
        {
            List<Characteristic> rval = new List<Characteristic>();

            // One definition can cover several material numbers. If two definitions list the same
            // number, whichever came first from GetTypes wins.
            IFixedMaterial fm = AllMaterials.Where(m => m.MaterialNumbers.Contains(materialNumber)).FirstOrDefault();

            if (fm != null)
            {
                rval = fm.GetCharacteristics();
            }

            return rval;

        }

        public bool ContainsFixedMaterialDefinition(string materialNumber)
        {
            List<Characteristic> chars = GetCharacteristics(materialNumber);
            return chars.Count > 0;
        }
    }
}
