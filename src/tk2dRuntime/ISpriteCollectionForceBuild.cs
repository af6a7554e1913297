using UnityEngine;

namespace tk2dRuntime
{
    /// <summary>
    /// This interface is used to ensure it is impossible to call a ForceBuild from runtime code. It will not compile
    /// if you do call it...
    /// </summary>
    public interface ISpriteCollectionForceBuild
    {
        bool UsesSpriteCollection( tk2dSpriteCollectionData spriteCollection );
        
        /// <summary>
        /// This function is used to make it impossible to call ForceBuild from runtime code.
        /// It will not compile if you call ForceBuild with functionality included
        /// </summary>
        void ForceBuild();
    }
}
