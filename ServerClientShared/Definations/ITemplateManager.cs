/*
 * Template lookup by id: an existence check, and a typed cache fetch limited to reference types
 * that implement ITemplate.
 */
using System;

namespace Dalnolio.Daldedor.ServerClientShared.Definations
{
    public interface ITemplateManager
    {
        bool IsTemplateExit(string templateId);

        TTemplate FindTemplateFromCache<TTemplate>(String templateId)
            where TTemplate : class, ITemplate;
    }
}
