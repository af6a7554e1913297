// Stand-in for HOTween's SequenceParms (settings of a Sequence).
namespace Holoville.HOTween
{
    public class SequenceParms
    {
        internal int loops = 1;
        internal LoopType loopType;

        /// <summary>-1 loops for ever.</summary>
        public SequenceParms Loops(int count) { loops = count; return this; }
        public SequenceParms Loops(int count, LoopType type) { loops = count; loopType = type; return this; }
    }
}
