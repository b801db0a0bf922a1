/*
 * Reads typed general parameters by group key and subject key, with overloads that take a default
 * value.
 */
namespace Bralavia.Business.Common.UseCases.Interfaces
{
    public interface IGeneralParamServices
    {
        bool GetBoolean(string GroupKey, string SubjectKey);
        bool GetBoolean(string GroupKey, string SubjectKey, bool DefaultValue);
        string GetString(string GroupKey, string SubjectKey, string DefaultValue);
    }
}
