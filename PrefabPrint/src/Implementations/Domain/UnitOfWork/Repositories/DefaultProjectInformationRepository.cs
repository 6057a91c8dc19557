using Common.Enum;
using Common.Models.ProjectInformation;
using Common.Services.ProjectInformation;

namespace PrefabPrint.Implementations.Domain.UnitOfWork.Repositories
{
    /// <summary>
    /// Holds the project's name, numbers, description and national annex, as the user enters them
    /// or as a saved project file gives them.
    /// </summary>
    public class DefaultProjectInformationRepository : IDefaultProjectInformationRepository
    {
        private DefaultProjectInformation information = new DefaultProjectInformation();

        /// <summary>
        /// A model file carries none of these details (null): then a reload of the same file keeps
        /// what the user entered, and another file clears it.
        /// </summary>
        public void UpdateAllDefaultProjectInformation(IDefaultProjectInformation defaultProjectInformation, bool isSameFile)
        {
            if (defaultProjectInformation == null)
            {
                if (!isSameFile)
                    information = new DefaultProjectInformation();
                return;
            }

            information = Copy(defaultProjectInformation);
        }

        public IDefaultProjectInformation GetAllDefaultProjectInformation() => Copy(information);

        public string GetProjectName() => information.Name;
        public string GetProjectNumber() => information.Number;
        public string GetVersionNumber() => information.DocumentNumber;
        public string GetProjectDescription() => information.Description;
        public NationalAnnexEnum GetNationalAnnex() => information.NationalAnnex;

        public void UpdateProjectName(string projectName) => information.Name = projectName;
        public void UpdateProjectNumber(string projectNumber) => information.Number = projectNumber;
        public void UpdateVersionNumber(string documentNumber) => information.DocumentNumber = documentNumber;
        public void UpdateProjectDescription(string projectDescription) => information.Description = projectDescription;
        public void UpdateNationalAnnex(NationalAnnexEnum nationalAnnex) => information.NationalAnnex = nationalAnnex;

        private static DefaultProjectInformation Copy(IDefaultProjectInformation source)
        {
            return new DefaultProjectInformation
            {
                Guid = source.Guid,
                Name = source.Name,
                Number = source.Number,
                DocumentNumber = source.DocumentNumber,
                Description = source.Description,
                NationalAnnex = source.NationalAnnex
            };
        }
    }
}
