/*
 * Holds one material's name and mechanical properties for a keyed joint, and refreshes them from
 * the document's material library. Assign copies every property from another instance.
 * LoadParameters looks the name up through Material.GetFromLibrary. When no library entry is
 * found, it gives fixed defaults only to properties that are still zero, through
 * SetDefaultsWhereEmpty. Reset clears the name and some of the numbers, so a later LoadParameters
 * call returns at once.
 */
using System.Xml.Serialization;

using TFlex.Gears.GeneralUtils;
using TFlex.Model;
using TFlex.Model.Model3D;

namespace TFlex.Gears.Plugin.Key
{
    public class KeyJointMaterial
    {
        #region Свойства

        /// <summary>
        /// Название материала
        /// </summary>
        public string Name { get; set; } = Constants.DefaultFragmentMaterial;

        /// <summary>
        /// Плотность материала
        /// </summary>
        public double Density { get; set; }

        /// <summary>
        /// Предел прочности материала
        /// </summary>
        public double TensileStrength { get; set; }

        /// <summary>
        /// Предел прочности материала на сжатие
        /// </summary>
        public double CompressiveStrength { get; set; }

        /// <summary>
        /// Предел текучести материала
        /// </summary>
        public double YieldStress { get; set; }

        /// <summary>
        /// Модуль Юнга
        /// </summary>
        public double ElasticModulus { get; set; }

        /// <summary>
        /// Коэффициент Пуассона
        /// </summary>
        public double PoissonRatio { get; set; }

        #endregion Свойства

        #region Методы

        internal void Assign(KeyJointMaterial other)
        {
            Name = other.Name;
            Density = other.Density;
            TensileStrength = other.TensileStrength;
            CompressiveStrength = other.CompressiveStrength;
            YieldStress = other.YieldStress;
            PoissonRatio = other.PoissonRatio;
            ElasticModulus = other.ElasticModulus;
        }

        internal void LoadParameters(Document document)
        {
            // Without a document or a name nothing is looked up, and the current values stay as
            // they are.
            if (document == null || string.IsNullOrEmpty(Name))
            {
                return;
            }

            var materialAlternative = Material.GetFromLibrary(document, Name);
            // For a name that is not in the library, non-zero values are kept and only zero values
            // get defaults; for example, Density 0 becomes 7826 while TensileStrength 500 stays
            // 500.
            if(materialAlternative == null)
            {
                SetDefaultsWhereEmpty();
                return;
            }

            var materialParameters = materialAlternative.Parameters;
            Density = materialParameters.Density;
            // Strength values fall back to what this instance already holds when the library lacks
            // the property, while Density, elasticity and Poisson ratio are always overwritten.
            TensileStrength = LoadParameter(materialParameters, MaterialParameters.PhysicalProperty.TensileStrength, TensileStrength);
            // CompressiveStrength is filled from the library's ShearMaximumAllowedStress property.
            CompressiveStrength = LoadParameter(materialParameters, MaterialParameters.PhysicalProperty.ShearMaximumAllowedStress, CompressiveStrength);
            YieldStress = LoadParameter(materialParameters, MaterialParameters.PhysicalProperty.YieldStrength, YieldStress);
            ElasticModulus = materialParameters.Elasticity;
            PoissonRatio = materialParameters.Puasson;
        }

        /// <summary>
        /// When GetProperty gives null, the ?. and ?? operators return defaultValue instead of
        /// throwing.
        /// </summary>
        private double LoadParameter(MaterialParameters parameters, MaterialParameters.PhysicalProperty physicalProperty, double defaultValue) =>
            parameters.GetProperty(physicalProperty)?.Value ?? defaultValue;

        private void SetDefaultsWhereEmpty()
        {
            // A property counts as empty only when DoublesAreEqual reports it equal to zero.
            if (Density.DoublesAreEqual(0d))
            {
                Density = 7826;
            }

            if (TensileStrength.DoublesAreEqual(0d))
            {
                TensileStrength = 600;
            }

            if (CompressiveStrength.DoublesAreEqual(0d))
            {
                CompressiveStrength = 600;
            }

            if (YieldStress.DoublesAreEqual(0d))
            {
                YieldStress = 340;
            }

            if (ElasticModulus.DoublesAreEqual(0d))
            {
                ElasticModulus = 210000;
            }

            if (PoissonRatio.DoublesAreEqual(0d))
            {
                PoissonRatio = 0.29;
            }
        }

        internal void Reset()
        {
            // Tensile, compressive and yield strengths are left unchanged here.
            Name = "";
            Density = 0;
            PoissonRatio = 0;
            ElasticModulus = 0;
        }

        #endregion Методы
    }
}
