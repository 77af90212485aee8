/*
 * Contract returning a list of print job results and an integer next-check value.
 */
using Core.Model;
using System.Collections.Generic;

namespace Core.Repository
{
    public interface IPrintJobRepository
    {
        List<PrintJobResultModel> CheckPrintJob();
        int GetNextCheck();
    }
}
