using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using TFlex.Gears.Plugin.Connector.Wheel;
using TFlex.Gears.Plugin.ProxyObjects;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Units;

namespace TFlex.Gears.Plugin.Shaft
{
    /// <summary>
    /// Every concrete binding type is listed so XmlSerializer can write and read the abstract base
    /// polymorphically; a new subclass must be added here or it will not serialize.
    /// </summary>
    [XmlInclude(typeof(ShaftMainBindingToLCS))]
    [XmlInclude(typeof(ShaftBindingToGearing))]
    [XmlInclude(typeof(ShaftBindingToWheel))]
    [XmlInclude(typeof(ShaftStepBindingToLCS))]
    [XmlInclude(typeof(ShaftBindingToShaft))]
    [XmlInclude(typeof(ShaftBindingToPart))]
    [XmlInclude(typeof(ShaftBindingInfo))]
    public abstract class ShaftBindingInfo
    {
        /// <summary>
        /// Each subclass returns a fixed kind, so the type can be told without a type test.
        /// </summary>
        public abstract ShaftBindingTypes Type { get; }
        public abstract bool IsSetManualy { get; }
        public bool IsReversed { get; set; }

        /// <summary>
        /// Значение смещения для привязки
        /// </summary>
        public double OffsetValue_mm { get; set; } = 0d;

        /// <summary>
        /// Сдвиг фрагмена вала до трансформации и сдвига ведомым вала
        /// </summary>
        public DoubleUnitParameter ShaftFragmentShift { get; set; } = new DoubleUnitParameter(0, StandardUnits.Length.Millimeter);

        /// <summary>
        /// Read in degrees by ShaftMainRotationTransformation although it is created with a
        /// millimetre unit.
        /// </summary>
        public DoubleUnitParameter ShaftFragmentRotation { get; set; } = new DoubleUnitParameter(0, StandardUnits.Length.Millimeter);

        /// <summary>
        /// Ведущая ось привязки
        /// </summary>
        public LeadingAxis LeadingAxis { get; set; } = LeadingAxis.X;

        /// <summary>
        /// Id базового LCS относительно которого создается ведомый вал
        /// </summary>
        public ulong LCSObjectId { get; set; } = 0;

        /// <summary>
        /// Список трансформаций для фрагмента, в котором необходимо собрать ведомый вал
        /// </summary>
        public List<Transformations> Transformations { get; set; } = new List<Transformations>();

        /// <summary>
        /// True only for a binding that may stand as the shaft's main binding; in this document
        /// that is ShaftMainBindingToLCS.
        /// </summary>
        internal abstract bool IsAllowedMainBinding { get; }
        public abstract void Assign(ShaftBindingInfo other);

        /// <summary>
        /// Rebuilds Transformations and rebinds the shaft to the LCS; subclasses clear the list
        /// first, so calling it twice does not stack transformations.
        /// </summary>
        internal abstract void Recalculate(Document doc, ShaftOperation shaft);

        /// <summary>
        /// Tells whether an edge binding of the shaft was produced from this binding, so the two
        /// can be matched.
        /// </summary>
        internal abstract bool IsBindingSource(ShaftEdgeBindingInfoBase edgeBinding);

        /// <summary>
        /// Кастомные трансформации для ведущей оси привязки подчиненного вала
        /// </summary>
        internal void ShaftLeadindAxisTransformations() 
        {
            // One group holds the axis turn and the optional reversal, so both are applied
            // together as a single step.
            var trans = new Transformations();
            var revers = IsReversed;
            switch (LeadingAxis)
            {
                // X is the native shaft axis; a reversed shaft is flipped by 180 degrees about Z,
                // which keeps X as the axis but points it the other way.
                case Connector.Wheel.LeadingAxis.X:
                    {
                        // По умолчанию ось ведущая X, трансформаций не требуется
                        // Если ведомый вал развернут, меняем ось
                        if(revers)
                            trans.AddRotation(180, Connector.Wheel.LeadingAxis.Z);
                    }
                    break;

                // Turning 90 degrees about Z brings X onto Y; reversal adds another 180 about the
                // same Z, 270 in total.
                case Connector.Wheel.LeadingAxis.Y:
                    {
                        // для ведущей оси Y вращаем ее вокруг оси Z на 90 градусов
                        trans.AddRotation(90, Connector.Wheel.LeadingAxis.Z);
                        // Если ведомый вал развернут, меняем ось
                        if (revers)
                            trans.AddRotation(180, Connector.Wheel.LeadingAxis.Z);
                    }
                    break;
                // Turning -90 degrees about Y brings X onto Z; reversal is a further 180 about Y.
                case Connector.Wheel.LeadingAxis.Z:
                    {
                        // для ведущей оси Z вращаем ее вокруг оси Y на -90 градусов
                        trans.AddRotation(-90, Connector.Wheel.LeadingAxis.Y);
                        // Если ведомый вал развернут, меняем ось
                        if (revers)
                            trans.AddRotation(180, Connector.Wheel.LeadingAxis.Y);
                    }
                    break;
            }
            // Appended rather than replacing, so callers must clear the list first or the groups
            // accumulate.
            this.Transformations.Add(trans);
        }

        /// <summary>
        /// Трансформация сдвига фрагмента ведущего вала, для последующей отправки ведомого вала на правильное место
        /// </summary>
        internal void ShaftMainTranslationTransform() 
        {
            var trans = new Transformations();
            // The shift is always along X, the shaft's own axis, because it is added after the
            // leading axis group and measured in the fragment's frame.
            trans.AddTranslation(ShaftFragmentShift.In_mm(), Connector.Wheel.LeadingAxis.X);
            this.Transformations.Add(trans);
        }

        /// <summary>
        /// Rotates the fragment about the leading axis by ShaftFragmentRotation;
        /// UpdateTransformations does not call it.
        /// </summary>
        internal void ShaftMainRotationTransformation() 
        {
            var trans = new Transformations();
            switch (LeadingAxis)
            {
                case Connector.Wheel.LeadingAxis.X:
                    {
                        trans.AddRotation(ShaftFragmentRotation.In_deg(), Connector.Wheel.LeadingAxis.X);
                    }
                    break;

                case Connector.Wheel.LeadingAxis.Y:
                    {
                        trans.AddRotation(ShaftFragmentRotation.In_deg(), Connector.Wheel.LeadingAxis.Y);
                    }
                    break;
                case Connector.Wheel.LeadingAxis.Z:
                    {
                        trans.AddRotation(ShaftFragmentRotation.In_deg(), Connector.Wheel.LeadingAxis.Z);
                    }
                    break;
            }
            this.Transformations.Add(trans);
        }

        /// <summary>
        /// Order matters: axis rotation first, then translation along X; swapping them would move
        /// the fragment along the wrong world axis.
        /// </summary>
        internal virtual void UpdateTransformations()
        {
            // очищаем все трансформации
            this.Transformations.Clear();

            // повторно добавляем трансформации вращения ведущей оси
            // и трансформацию, определяющую положение ведущей детали
            ShaftLeadindAxisTransformations();
            // Rotation about the leading axis is not added here, so ShaftFragmentRotation has no
            // effect on this path.
            ShaftMainTranslationTransform();
        }

        internal void SetBindingObject(Document doc, ShaftOperation shaft)
        {
            // The id is cast directly; an id of 0 or a deleted LCS yields whatever GetObjectById
            // returns for it, which is passed on to the binding.
            var lcs = doc.GetObjectById((ObjectId)LCSObjectId);
            shaft.Binding.SetValue(lcs);
        }

        /// <summary>
        /// Replaces the base transformation groups of baseLCS with the binding LCS's affine map
        /// followed by the fragment shift.
        /// </summary>
        internal virtual void InitialBaseLCSTransfomation(ref PointsLCS baseLCS, Document doc)
        {
            // получаем трансформации для задачи положения фрагмента вала
            var trans = new Transformations();
            trans.AddTranslation(this.ShaftFragmentShift.In_mm(), Connector.Wheel.LeadingAxis.X);

            // очищаем текущие трансформации
            var container = baseLCS?.Transformations;
            // baseLCS must not be null: the null-conditional above leaves container null and this
            // call would throw.
            container.DeleteAllBaseTransfGroups();

            // создаем базовую трансформацию для применения трансформаций фрагмента прежде копии вала
            var baseGroup = container.AddBaseTransfGroup();

            // If the id does not resolve to a PointsLCS no map is added and only the shift is
            // applied.
            var lcs = doc.GetObjectById((ObjectId)LCSObjectId) as PointsLCS;
            if (lcs != null)
                baseGroup.AddMap(lcs != null ? lcs.GetAffineTransformation() : null);

            // RotationsFirst keeps rotations ahead of the translation, matching the order used in
            // UpdateTransformations.
            baseGroup.ApplyTransformations(TFlexExtensions.TransformationSequience.RotationsFirst, trans);
        }

    }
}
