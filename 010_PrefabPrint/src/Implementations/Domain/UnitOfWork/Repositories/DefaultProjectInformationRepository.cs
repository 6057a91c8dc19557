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

            information = new DefaultProjectInformation
            {
                Guid = defaultProjectInformation.Guid,
                Name = defaultProjectInformation.Name,
                Number = defaultProjectInformation.Number,
                DocumentNumber = defaultProjectInformation.DocumentNumber,
                Description = defaultProjectInformation.Description,
                NationalAnnex = defaultProjectInformation.NationalAnnex
            };
        }

        public IDefaultProjectInformation GetAllDefaultProjectInformation()
        {
            return new DefaultProjectInformation
            {
                Guid = information.Guid,
                Name = information.Name,
                Number = information.Number,
                DocumentNumber = information.DocumentNumber,
                Description = information.Description,
                NationalAnnex = information.NationalAnnex
            };
        }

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
    }
}
