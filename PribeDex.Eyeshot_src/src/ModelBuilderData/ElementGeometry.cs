/*
 * Shared base for every placed element kind: mark, type, size, end angles, material, the instances
 * of the element and the recesses cut into it. The copy constructor lets subclasses be built from
 * a plain element.
 */
using System;
using System.Collections.Generic;
using Domain.DataTransferObject.Enums;

namespace PribeDex.Eyeshot_src.ModelBuilderData
{
    public class ElementGeometry
    {
        public ElementGeometry()
        {
            Instances = new List<ElementTransformation>();
            Recesses = new List<Recess>();
        }

        public ElementGeometry(ElementGeometry other)
        {
            ElementMark = other.ElementMark;
            ElementType = other.ElementType;
            Length = other.Length;
            Width = other.Width;
            Height = other.Height;
            AngleLeft = other.AngleLeft;
            AngleRight = other.AngleRight;
            MaterialName = other.MaterialName;
            // Fresh lists, so adding or removing instances or recesses on the copy leaves the
            // original's lists alone; the Recess objects themselves are shared.
            Instances = new List<ElementTransformation>(other.Instances);
            Recesses = new List<Recess>(other.Recesses);
        }

        public string ElementMark { get; set; }

        public Guid ElementMarkGuid { get; set; }

        public ElementType ElementType { get; set; }

        public double Length { get; set; }
        public double Width { get; set; }
        public double Height { get; set; }
        public double AngleLeft { get; set; }
        public double AngleRight { get; set; }
        public string MaterialName { get; set; }
        public List<ElementTransformation> Instances { get; set; }
        public List<Recess> Recesses { get; set; }
    }
}
