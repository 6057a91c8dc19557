/*
 * Plain data types for finite element analysis results, plus two small rules about element types.
 * A LoadCaseResult holds one CoverResult per shell or bar id, and each CoverResult holds
 * SectionResult entries. An ElementResult pairs an Element with its displacements and its bar or
 * shell internal forces. An EdgeResult keeps an edge's end points, its node results and a
 * per-component EdgeResultDivision of Pair values. Every list is created in its constructor, so
 * callers can add items right away. The only logic is Element.IsElementOfType and
 * ElementResult.NumberOfResult, which classify element types.
 */
using System;
using System.Collections.Generic;
using PrefabPrint.Converters.FEMDesignResults.AnalysisResults.Enums;
using PrefabPrint.Converters.FEMDesignResults.AnalysisResults.ThreeD;
using Common.FileManagement;
using Common.Geometry;

namespace PrefabPrint.Converters.FEMDesignResults.AnalysisResults.Definition
{

    public class PointResult
    {
        public PointResult()
        {
            Bars = new List<Guid>();
        }
        public Point3D Point { get; set; }
        public List<Guid> Bars { get; set; }
        public Guid PointConnectionId { get; set; }
        public NodeEdgeResult NodeResult { get; set; }
        
    }
    
    public class CoverResult
    {
        public CoverResult()
        {
            SectionResults = new List<SectionResult>();
        }
        public Guid ShellBarId { get; set; }
        public List<SectionResult> SectionResults { get; set; }
    }

    /// <summary>
    /// Movement and Rotation start as separate Displacement3D instances with all components zero.
    /// </summary>
    public class Displacement
    {
        public Displacement()
        {
            Movement = new Displacement3D();
            Rotation = new Displacement3D();
           
        }
        public Displacement3D Movement { get; set; }
        public Displacement3D Rotation { get; set; }

    }
    
    
    /// <summary>
    /// NodeEdgeResults and AveragePointEdgeResults are separate lists, and both are empty after
    /// construction, as is the division.
    /// </summary>
    public class EdgeResult
    {
        public EdgeResult()
        {
            NodeEdgeResults = new List<NodeEdgeResult>();
            AveragePointEdgeResults = new List<NodeEdgeResult>();
            EdgeResultDivision = new EdgeResultDivision();

        }

        public Point3D StartPoint { get; set; }
        public Point3D EndPoint { get; set; }
        public Guid ShellBarId { get; set; }
        
        public int EdgeIndex { get; set; }
        public bool MovingLocal { get; set; }
        public List<NodeEdgeResult> NodeEdgeResults { get; set; }
        public List<NodeEdgeResult> AveragePointEdgeResults { get; set; }
        public double Length { get; set; }
        public EdgeResultDivision EdgeResultDivision { get; set; }
    }
    
    /// <summary>
    /// Holds one list of Pair values for each force and moment component along X, Y and Z, six in
    /// all, each starting empty.
    /// </summary>
    public class EdgeResultDivision
    {
        public EdgeResultDivision()
        {
            ForceXDivision = new List<Pair>();
            ForceYDivision = new List<Pair>();
            ForceZDivision = new List<Pair>();
            MomentXDivision = new List<Pair>();
            MomentYDivision = new List<Pair>();
            MomentZDivision = new List<Pair>();
        }
        public List<Pair> ForceXDivision { get; set; }
        public List<Pair> ForceYDivision { get; set; }
        public List<Pair> ForceZDivision { get; set; }
        public List<Pair> MomentXDivision { get; set; }
        public List<Pair> MomentYDivision { get; set; }
        public List<Pair> MomentZDivision { get; set; }
    }

    public class Pair
    {
        public Pair(double first, double second)
        {
            First = first;
            Second = second;
        }
        public double First { get; set; }
        public double Second { get; set; }
    }

    public class Element
    {
        public Element()
        {
            SerialNumberOfNodeList = new List<int>();
        }

        public int Id { get; set; }
        public Guid ShellBarId { get; set; }
        public int EdgeIndex { get; set; }
        public ElementType ElementType { get; set; }
        public int NumberOfNodes { get; set; }
        public List<int> SerialNumberOfNodeList { get; set; }

        /// <summary>
        /// The match is one-directional. Asking for Bar also accepts a Truss element, and asking
        /// for Shell also accepts a FictiousShell. The reverse does not hold: a Bar element asked
        /// for Truss returns false. Example: ElementType = Truss, IsElementOfType(Bar) gives true
        /// by the second test.
        /// </summary>
        public bool IsElementOfType(ElementType elementType)
        {
            if (ElementType  == elementType)
            {
                return true;
            }

            if (elementType == ElementType.Bar && ElementType == ElementType.Truss)
            {
                return true;
            }

            if (elementType == ElementType.Shell && ElementType == ElementType.FictiousShell)
            {
                return true;
            }
  
            return false;
        }
    }

    public class ElementResult
    {
        public ElementResult()
        {
            Displacement = new List<Displacement>();
            ShearForces = new List<InternalForceBar>();
            ShearForcesShell = new List<InternalForceShell>();
        }
        public Element Element { get; set; }
        public List<Displacement> Displacement { get; set; }
        public List<InternalForceBar> ShearForces { get; set; }
        public List<InternalForceShell> ShearForcesShell { get; set; }
        
        
        /// <summary>
        /// Maps an element type to a fixed count of result entries. Point types give 1, bar and
        /// truss give 2, line types give 4, surface and shell types give 9, and solid gives 28. Any
        /// type not listed here gives 0.
        /// </summary>
        public static int NumberOfResult(ElementType elementType)
        {
            switch (elementType)
            {
                case ElementType.PointSupport: return 1;
                case ElementType.PointConnection: return 1;
                case ElementType.Bar: return 2;
                case ElementType.Truss: return 2;
                case ElementType.LineSupport: return 4;
                case ElementType.LineConnection: return 4;
                case ElementType.SurfaceSupport: return 9;
                case ElementType.SurfaceConnection: return 9;
                case ElementType.Shell: return 9;
                case ElementType.FictiousShell: return 9;
                case ElementType.Solid: return 28;
                default: return 0;
            }
        }
    }

    public class InternalForceBar : ICloneable<InternalForceBar>
    {
        public InternalForceBar()
        {
            Force = new InternalForce3D();
            Moment = new InternalForce3D();
        }
        public InternalForce3D Force { get; set; }
        public InternalForce3D Moment { get; set; }

        /// <summary>
        /// Copies Force and Moment through their own DeepCopy, so changing the copy's components
        /// leaves this instance unchanged.
        /// </summary>
        public InternalForceBar DeepCopy()
        {
            return new InternalForceBar()
            {
                Force = Force.DeepCopy(), Moment = Moment.DeepCopy()
            };
        }

        /// <summary>
        /// MemberwiseClone copies only the references, so the clone and this instance share the
        /// same Force and Moment objects.
        /// </summary>
        public InternalForceBar ShallowCopy()
        {
            return (InternalForceBar) MemberwiseClone();
        }
    }

    public class InternalForceShell
    {
        public double Mx { get; set; }
        public double My { get; set; }
        public double Mxy { get; set; }
        public double Nx { get; set; }
        public double Ny { get; set; }
        public double Nxy { get; set; }
        public double Vx { get; set; }
        public double Vy { get; set; }
    }

    public class LoadCaseResult
    {
        public LoadCaseResult()
        {
            CoverResults = new List<CoverResult>();
        }
        
        
        public List<CoverResult> CoverResults { get; set; }
        public Guid LoadCase { get; set; }
    }
}
