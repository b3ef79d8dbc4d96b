using DataHubCommon.Model;
using DataHubQueryLib.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace DataHubQueryLib
{
    public class CharacteristicExtender
    {
        private List<IMaterialExtension> AllExtensions { get; set; }

        /// <summary>
        /// The extra characteristics go at the front of the list, ahead of the ones read from the
        /// order.
        /// </summary>
        public void ExtendCharacteristics(List<Characteristic> chars, string materialNumber)
        {
            List<Characteristic> morechars = GetCharacteristics(materialNumber);

            chars.InsertRange(0, morechars);
        }

        /// <summary>
        /// Every class in this assembly that implements IMaterialExtension is created here. Each
        /// one needs a public parameterless constructor or this throws.
        /// </summary>
        public CharacteristicExtender()
        {
            AllExtensions = new List<IMaterialExtension>();

            Assembly asm = Assembly.GetExecutingAssembly();
            foreach (Type t in asm.GetTypes())
            {
                if (t.IsClass && (typeof(IMaterialExtension).IsAssignableFrom(t)))
                {
                    AllExtensions.Add((IMaterialExtension)Activator.CreateInstance(t));
                }
            }
        }

        /// <summary>
        /// Only the first extension that lists the material number is used. When none matches, an
        /// empty list is returned.
        /// </summary>
        public List<Characteristic> GetCharacteristics(string materialNumber)
        {
            List<Characteristic> rval = new List<Characteristic>();

            IMaterialExtension e = AllExtensions.Where(m => m.MaterialNumbers.Contains(materialNumber)).FirstOrDefault();

            if (e != null)
            {
                rval = e.GetCharacteristics();
            }

            return rval;
        }
    }
}
