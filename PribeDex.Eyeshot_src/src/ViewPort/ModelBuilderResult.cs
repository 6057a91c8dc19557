/*
 * Bundles a model build's output: block definitions, their references, floor and grid-line
 * references, materials, text tags and a count of removed ids. The constructor stores each
 * argument in a get-only property without copying, so callers share the lists.
 */
using System.Collections.Generic;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using Text = devDept.Eyeshot.Entities.Text;

namespace PribeDex.Eyeshot_src.ViewPort
{
	public class ModelBuilderResult
	{
		/// <summary>
		/// No argument is validated, so nulls are stored as null.
		/// </summary>
		public ModelBuilderResult(List<Block> blocks, List<ImpactBlockReference> blockReferences,
			List<BlockReference> floorsBlockReferences, List<BlockReference> gridLinesBlockReferences,
			MaterialKeyedCollection materials, List<Text> tags, int numberOfRemovedIds)
		{
			Blocks = blocks;
			BlockReferences = blockReferences;
			FloorsBlockReferences = floorsBlockReferences;
			GridLinesBlockReferences = gridLinesBlockReferences;
			Materials = materials;
			Tags = tags;
			NumberOfRemovedIds = numberOfRemovedIds;
		}

		public List<ImpactBlockReference> BlockReferences { get; }
		public List<Block> Blocks { get; }
		public MaterialKeyedCollection Materials { get; }
		public List<Text> Tags { get; }
		/// <summary>
		/// Kept exactly as passed, with no range check.
		/// </summary>
		public int NumberOfRemovedIds { get; }
		public List<BlockReference> GridLinesBlockReferences { get; }
		public List<BlockReference> FloorsBlockReferences { get; }
	}
}
