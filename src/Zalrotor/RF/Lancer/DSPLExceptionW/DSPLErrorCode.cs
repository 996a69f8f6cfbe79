namespace Zalrotor.RF.Lancer.DSPLExceptionW
{
    /// <summary>
    /// Codes reported by the signal-processing library, mapped one to one to its numeric status
    /// values. Zero means success, small values are non-error statuses, and larger values are
    /// grouped by area, so new members must keep the library's exact numbers.
    /// </summary>
    public enum DSPLErrorCode
    {
        /// <summary>No error</summary>
        DSPLSuccess = 0,
        /// <summary>Operation aborted</summary>
        DSPLAbort = 1,
        /// <summary>Operation terminated early. Got less data than requested</summary>
        /// <remarks>This status will be returned both if the device was stopped before all data was returned, as
        /// well as if an internal buffer overflowed before all data could be returned</remarks>
        DSPLEarlyTermination = 2,

        /// <summary>Input data too short</summary>
        ErrorInputDataTooShort = 31001,

        /// <summary>Input data too long</summary>
        ErrorInputDataTooLong = 31002,

        /// <summary>Ping-pong large mismatch on wide band</summary>
        ErrorNormWBPingPongLargeMismatch = 99001,

        /// <summary>Cal source in the power source cal stage</summary>
        ErrorCalSrc = 99004,

        /// <summary>Wideband RF amplitude cal range exceeded</summary>
        ErrorCalRFAmp = 99005,

        /// <summary>High band IF comb normalization error</summary>
        ErrorCalHighBandIF = 99006,

        /// <summary>Wideband IF normalization error</summary>
        ErrorNormWBIF = 99007,

        /// <summary>Narrowband IF normalization error</summary>
        ErrorNormNBIF = 99008,

        /// <summary>High band cal amplitude exceeds limit</summary>
        ErrorNormHighBandCalAmpExceedLimit = 99009,

        /// <summary>Overall amplitude correction exceeds limit</summary>
        ErrorExternalCorrectionOverallAmpExceedLimit = 99011,

        /// <summary>Channel amplitude correction exceeds limit</summary>
        ErrorExternalCorrectionChannelAmpExceedLimit = 99012,

        /// <summary>Acquisition bandwidth not sufficient for CCDF</summary>
        ErrorCCDFNotSufficientAcqBW = 32101,

        /// <summary>Pulse percent fractional periods ambiguous.</summary>
        /// <comment>Data could be one shot, or a pulse train</comment>
        ErrorPulseAmbiguousPulseTrain = 33001,

        /// <summary>Input parameter not valid</summary>
        ErrorInputParameters = 10003,

        /// <summary>Invalid window type</summary>
        ErrorOBWInvalidWindowType = 32201,

        /// <summary>Invalid spectral combining</summary>
        ErrorOBWInvalidSpectralCombining = 32202,

        /// <summary>
        /// Reported when the x dB bandwidth search moving from the left edge toward the right
        /// fails.
        /// </summary>
        ErrorXdBBWLeftRightSearch = 32203,

        /// <summary>
        /// Reported when the x dB bandwidth search moving from the right edge toward the left
        /// fails.
        /// </summary>
        ErrorXdBBWRightLeftSearch = 32204,

        /// <summary>
        /// Reported when the spurious measurement cannot detect a carrier.
        /// </summary>
        ErrorSpuriousCarrierDetection = 32301
    }
}
