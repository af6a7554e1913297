// Stand-in for HOTween's SequenceParms (settings of a Sequence).
namespace Holoville.HOTween
{
    public class SequenceParms
    {
        internal int loops = 1;
        internal LoopType loopType;
        public SequenceParms Loops(int count, LoopType type) { loops = count; loopType = type; return this; }
    }
}
