/*
 * Contract that turns one print request model into a list of result models.
 */
using Core.Model.DCSPrinter;
using System.Collections.Generic;

namespace Core.Repository.DCS
{
    public interface IDCSPrintRepository
    {
        List<DCSPrintResultModel> GetPrintJobList(DCSPrintRequestModel req);
    }
}
