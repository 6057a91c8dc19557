/*
 * The base contract for models: a settable Guid, the key that fields such as MarkGuid, ElementGuid
 * and LoadCombinationGuid use to refer to them.
 */
using System;

namespace Domain.Models.Dimension;

public interface IModel {
    Guid Guid { get; set; }
}
