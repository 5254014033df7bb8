/*
 * Stage action kinds; AdInteracted is the only one, with value zero.
 */
namespace Evmera.Communication.Models {
    internal enum StageActionType {
        AdInteracted,
    }
}
