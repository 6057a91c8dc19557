/*
 * Gives the two load-assignment steps one entry point: each method runs its assigner's Assign only
 * when called, in whatever order the caller chooses.
 */
using Domain.Services.Loads;

namespace PrefabPrint.Services.Loads.Assign
{
  public class AssignLoads : IAssignLoads
  {
    private readonly AssignLineLoads assignLineLoads;
    private readonly AssignPointLoads assignPointLoads;

    public AssignLoads(
      AssignLineLoads assignLineLoads,
      AssignPointLoads assignPointLoads)
    {
      this.assignLineLoads = assignLineLoads;
      this.assignPointLoads = assignPointLoads;
    }

    public void LineLoads()
    {
      assignLineLoads.Assign();
    }

    public void PointLoads()
    {
      assignPointLoads.Assign();
    }
  }
}
