namespace Ixdenex.app.View.SimpleView
{
    /// <summary>The section of the matrix mixer shown: the first input/output row and the totals.</summary>
    public struct MatrixParm
    {
        public int CurInIndex;
        public int CurOutIndex;
        public int TotalInNum;
        public int TotalOutnum;
    }

    /// <summary>DCA param ChanType of an output DCA and an output group (inputs use 0 and 2).</summary>
    public enum eChanType : ushort
    {
        DCA = 1,
        编组 = 3
    }

    /// <summary>Crossover filter families, as MonoFilter.FType holds them.</summary>
    public enum ETF_Type
    {
        BUTT,
        Bessel,
        AES
    }
}
