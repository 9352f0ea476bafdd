using UnityEngine;

namespace LetMeOut
{
    /// <summary>
    /// The tutorial: a 4x4 board whose three guided moves free the target car.
    /// </summary>
    public class LetMeOutGuideView : WindowViewController
    {
        [SerializeField]
        private LetMeOut4GridBoardLayout m_Board;
        [SerializeField]
        private string m_Layout;

        void Start()
        {
            m_Board.InitWithLayoutString(m_Layout);
        }
    }
}
