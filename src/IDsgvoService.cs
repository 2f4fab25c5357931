/*
 * Declares two async calls, one taking a DsgvoLogModel and one taking an int kdnr, each returning
 * a SuccessModel.
 */
using Api.Core.Models;

namespace Api.Gt.Client.Services;

public interface IDsgvoService
{
    Task<SuccessModel> LogDsgvoAsync(DsgvoLogModel model);
    Task<SuccessModel> CheckDsgvoAsync(int kdnr);
}
