namespace DBUtility.PhoneInterface
{
    /// <summary>
    /// Version steps that the edition chains name but no file declares: each adds nothing and
    /// inherits all behaviour from the step before it.
    /// </summary>
    class ERPA8Top_99_0 : ERPA8Top_98_3 { }
    class ERPV3IITop_98_5 : ERPV3IITop_98_3 { }
    class ERPV3IITop_99_0 : ERPV3IITop_98_5 { }
    class HHERPH5_13_1 : ElnoRix_13_0 { }
}
