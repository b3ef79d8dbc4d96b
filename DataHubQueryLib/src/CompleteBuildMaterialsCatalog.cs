/*
 * Returns predefined characteristics for single material numbers. The constructor creates one
 * instance of every ICompleteBuildMaterial class in this assembly. GetCharacteristics takes the
 * first definition whose MaterialNumber equals the requested number exactly, and
 * ContainsCompleteBuildMaterialDefinition reports whether that lookup yields anything.
 */
using DataHubCommon.Model;
using DataHubQueryLib.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace DataHubQueryLib
{
    public class CompleteBuildMaterialsCatalog
    {
        private List<ICompleteBuildMaterial> AllMaterials { get; set; }

        public CompleteBuildMaterialsCatalog()
        {
            AllMaterials = new List<ICompleteBuildMaterial>();

            Assembly asm = Assembly.GetExecutingAssembly();
            foreach (Type t in asm.GetTypes())
            {
                if (t.IsClass && (typeof(ICompleteBuildMaterial).IsAssignableFrom(t)))
                {
                    // Each implementing class needs a public parameterless constructor and must
                    // not be abstract, or Activator.CreateInstance throws while building the
                    // catalog.
                    AllMaterials.Add((ICompleteBuildMaterial)Activator.CreateInstance(t));
                }
            }
        }

        public List<Characteristic> GetCharacteristics(string materialNumber)
        {
            List<Characteristic> rval = new List<Characteristic>();

            ICompleteBuildMaterial fm = AllMaterials.Where(m => m.MaterialNumber.Equals(materialNumber)).FirstOrDefault();

            if (fm != null)
            {
                rval = fm.GetCharacteristics();
            }

            return rval;

        }

        public bool ContainsCompleteBuildMaterialDefinition(string materialNumber)
        {
            List<Characteristic> chars = GetCharacteristics(materialNumber);
            // A definition that returns no characteristics counts the same as no definition at
            // all.
            return chars.Count > 0;
        }
    }
}
