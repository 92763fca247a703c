/*
 * Shows the collection in GoodiesList.m_Goodies in two modes, chosen by whether m_CurrentGoodie is
 * null: a paged grid of three columns by two rows, or a detail view of one goodie. Init counts the
 * goodies, loads the textures and works out the page count. Each OnGUI call then draws either the
 * grid with page arrows, or the detail view with arrows that step through every goodie by index.
 * Clicking a grid cell opens the detail view, and the back button leaves it for the page that
 * holds that goodie; from the grid it asks for the menu. Update reports the requested state, and
 * Escape always asks for the menu.
 */
using UnityEngine;
using GameEngine;

namespace GameLogic
{
    public class GoodiesState : BaseState
    {
        /// <summary>
        /// Next state reported by Update; it equals m_Type, which means stay here, until the back
        /// button or Escape sets it to the menu.
        /// </summary>
        private StateTypes m_ReturnState;

        Texture m_Back;
        Texture m_Left;
        Texture m_Right;
        Texture m_DefaultGoodie;

        int m_nCurrentPage;
        int m_nTotalPages;
        int m_nGoodiesPerRow;
        int m_nGoodiesPerColumn;
        int m_nTotalGoodies;

        /// <summary>
        /// Index in GoodiesList.m_Goodies of the goodie in the detail view; the arrows use it to
        /// step to neighbours, and the back button uses it to find that goodie's page.
        /// </summary>
        int m_nCurrentGoodie;

        /// <summary>
        /// Null while the grid is shown; any non-null value selects the detail view in every branch
        /// of OnGUI.
        /// </summary>
        Goodie m_CurrentGoodie;

        public GoodiesState()
            : base()
        {
            m_Type = StateTypes.GoodiesState;
            m_ReturnState = m_Type;
        }

        public override void Init()
        {
            // The count is read once, so the page count and the arrow limits follow the list as it
            // stands when Init runs.
            m_nTotalGoodies = GoodiesList.m_Goodies.Count;

            m_nCurrentGoodie = 0;

            m_nCurrentPage = 0;

            m_CurrentGoodie = null;

            m_Back = (Texture)Resources.Load("back");
            m_Left = (Texture)Resources.Load("Left");
            m_Right = (Texture)Resources.Load("Right");

            m_DefaultGoodie = (Texture)Resources.Load("Goodies/icon_question");

            // The grid is three columns by two rows, so six goodies fit on a page.
            m_nGoodiesPerRow = 3;
            m_nGoodiesPerColumn = 2;

            // Ceiling division: 14 goodies give 14 / 6 = 2, and the remainder of 2 adds a page, so
            // 3 pages; 12 goodies give exactly 2; an empty list gives 0.
            m_nTotalPages = m_nTotalGoodies / (m_nGoodiesPerRow * m_nGoodiesPerColumn);
            if (m_nTotalGoodies % (m_nGoodiesPerRow * m_nGoodiesPerColumn) > 0)
            {
                ++m_nTotalPages;
            }
        }

        public override void OnGUI()
        {
            // Left arrow: in the grid it pages back and shows only past the first page; in the
            // detail view it moves to the previous goodie and shows only past the first goodie.
            if (m_CurrentGoodie == null)
            {
                if (m_nCurrentPage > 0)
                {
                    Rect PrevButton = new Rect();
                    // The arrow is a fifteenth of the screen width wide and twice that tall, flush
                    // with the left edge and centred vertically.
                    PrevButton.width = Screen.width / 15.0f;
                    PrevButton.height = PrevButton.width * 2.0f;
                    PrevButton.x = 0.0f;
                    PrevButton.y = (Screen.height / 2.0f) - (PrevButton.height / 2.0f);
                    if (GUI.Button(PrevButton, m_Left, GUIStyle.none))
                    {
                        --m_nCurrentPage;
                    }
                }
            }
            else 
            {
                if (m_nCurrentGoodie > 0)
                {
                    Rect PrevButton = new Rect();
                    PrevButton.width = Screen.width / 15.0f;
                    PrevButton.height = PrevButton.width * 2.0f;
                    PrevButton.x = 0.0f;
                    PrevButton.y = (Screen.height / 2.0f) - (PrevButton.height / 2.0f);
                    if (GUI.Button(PrevButton, m_Left, GUIStyle.none))
                    {
                        --m_nCurrentGoodie;
                        // The entry is read again so the detail view shows the new neighbour
                        // rather than the old goodie.
                        m_CurrentGoodie = GoodiesList.m_Goodies[m_nCurrentGoodie];
                    }
                }
            }

            if (m_CurrentGoodie == null)
            {
                // The right arrow shows only before the last page; with 0 pages the limit is -1,
                // so it never appears.
                if (m_nCurrentPage < m_nTotalPages - 1)
                {
                    Rect NextButton = new Rect();
                    NextButton.width = Screen.width / 15.0f;
                    NextButton.height = NextButton.width * 2.0f;
                    // Right-aligned so that the arrow touches the right edge of the screen.
                    NextButton.x = Screen.width - NextButton.width;
                    NextButton.y = (Screen.height / 2.0f) - (NextButton.height / 2.0f);
                    if (GUI.Button(NextButton, m_Right, GUIStyle.none))
                    {
                        ++m_nCurrentPage;
                    }
                }
            }
            else
            {
                // In the detail view the limit is the last goodie rather than the last page, so
                // the arrows cross page boundaries.
                if (m_nCurrentGoodie < m_nTotalGoodies - 1)
                {
                    Rect NextButton = new Rect();
                    NextButton.width = Screen.width / 15.0f;
                    NextButton.height = NextButton.width * 2.0f;
                    NextButton.x = Screen.width - NextButton.width;
                    NextButton.y = (Screen.height / 2.0f) - (NextButton.height / 2.0f);
                    if (GUI.Button(NextButton, m_Right, GUIStyle.none))
                    {
                        ++m_nCurrentGoodie;
                        m_CurrentGoodie = GoodiesList.m_Goodies[m_nCurrentGoodie];
                    }
                }
            }

            if (m_CurrentGoodie == null)
            {
                GUIStyle TitleStyle = new GUIStyle();
                TitleStyle.font = (Font)Resources.Load("Akashi");
                TitleStyle.fontSize = (int)(Screen.height / 10.0f);

                Vector2 Sizes = TitleStyle.CalcSize(new GUIContent("Goodies"));
                GUI.Label(new Rect { x = Screen.width / 2.0f - Sizes.x / 2.0f, y = Screen.height / 30.0f, width = Sizes.x, height = Sizes.y }, "Goodies", TitleStyle);

                GUIStyle PageCountStyle = new GUIStyle();
                PageCountStyle.font = (Font)Resources.Load("Akashi");
                PageCountStyle.fontSize = (int)(Screen.height / 12.0f);
                PageCountStyle.wordWrap = true;
                PageCountStyle.alignment = TextAnchor.MiddleCenter;

                // The page counter is 1-based and sits at the top right, for example "2/3" on the
                // second of three pages, inset by a thirtieth of the screen height.
                Sizes = PageCountStyle.CalcSize(new GUIContent((m_nCurrentPage + 1).ToString() + "/" + m_nTotalPages.ToString()));
                Rect PageCountRect = new Rect { x = Screen.width - Sizes.x - Screen.height / 30.0f, y = Screen.height / 30.0f, width = Sizes.x, height = Sizes.y };
                GUI.Label(PageCountRect, (m_nCurrentPage + 1).ToString() + "/" + m_nTotalPages.ToString(), PageCountStyle);

                // Index of the first goodie on this page: page 2 starts at 2 * 6 = 12.
                int GoodiesIndex = m_nCurrentPage * m_nGoodiesPerColumn * m_nGoodiesPerRow;

                // The grid starts a tenth of the screen height down, below the title, and each row
                // is 0.4 of the height tall.
                float fY = Screen.height / 10.0f;
                for (int i = 0; i < m_nGoodiesPerColumn; ++i)
                {
                    // Columns start a fourteenth of the width in and are 2/7 of the width wide, so
                    // three columns with equal margins span the screen: 1/14 + 3 * 2/7 + 1/14 = 1.
                    float fX = Screen.width / 14.0f;
                    for (int j = 0; j < m_nGoodiesPerRow; ++j)
                    {
                        // On a partly filled last page, drawing stops once the index passes the
                        // last goodie; the check after the row then ends the remaining rows too.
                        if (GoodiesIndex > m_nTotalGoodies - 1)
                        {
                            break;
                        }

                        // The cell is the smaller of the column width and the row height, times
                        // 0.9. On 1920x1080, 2/7 * 1920 is about 548.6 and 0.4 * 1080 is 432, so
                        // fWidth is 388.8, the picture is 233.28 and the count text is about 58
                        // px.
                        float fWidth = (Screen.width * 0.2857143f > Screen.height * 0.4f ? Screen.height * 0.4f : Screen.width * 0.2857143f) * 0.9f;
                        float fPictureWidth = fWidth * 0.6f;
                        float fTextHeight = fWidth * 0.15f;

                        // The square picture is centred inside its column-by-row cell.
                        Rect PictureRect = new Rect(fX + (Screen.width * 0.2857143f - fPictureWidth) / 2.0f,
                                           fY + (Screen.height * 0.4f - fPictureWidth) / 2.0f,
                                           fPictureWidth,
                                           fPictureWidth);
                        // A goodie obtained at least once shows its own texture with an "x N"
                        // count below it; any other shows the question icon with no count, and
                        // both kinds open the detail view when clicked.
                        if (GoodiesList.m_Goodies[GoodiesIndex].m_nNumObtained > 0)
                        {
                            if (GUI.Button(PictureRect, GoodiesList.m_Goodies[GoodiesIndex].m_Texture, GUIStyle.none))
                            {
                                m_CurrentGoodie = GoodiesList.m_Goodies[GoodiesIndex];
                                m_nCurrentGoodie = GoodiesIndex;
                            }

                            GUIStyle CountStyle = new GUIStyle();
                            CountStyle.font = (Font)Resources.Load("Akashi");
                            CountStyle.fontSize = (int)fTextHeight;
                            Sizes = CountStyle.CalcSize(new GUIContent("x " + GoodiesList.m_Goodies[GoodiesIndex].m_nNumObtained.ToString()));
                            // The count is centred in the column, a gap of 0.07 of the cell size
                            // below the picture.
                            GUI.Label(new Rect { x = fX + (Screen.width * 0.2857143f - Sizes.x) / 2.0f, y = PictureRect.y + PictureRect.height + (fWidth * 0.07f), width = Sizes.x, height = Sizes.y }, "x " + GoodiesList.m_Goodies[GoodiesIndex].m_nNumObtained.ToString(), CountStyle);
                        }
                        else
                        {
                            if (GUI.Button(PictureRect, m_DefaultGoodie, GUIStyle.none))
                            {
                                m_CurrentGoodie = GoodiesList.m_Goodies[GoodiesIndex];
                                m_nCurrentGoodie = GoodiesIndex;
                            }
                        }
                        fX += Screen.width * 0.2857143f;
                        ++GoodiesIndex;
                    }

                    // Skips the remaining rows when the list ran out within this row.
                    if (GoodiesIndex > m_nTotalGoodies - 1)
                    {
                        break;
                    }
                    fY += Screen.height * 0.4f;
                }
            }
            else
            {
                // The detail counter gives the goodie's 1-based position in the whole list, for
                // example "8/14" for index 7.
                GUIStyle PageCountStyle = new GUIStyle();
                PageCountStyle.font = (Font)Resources.Load("Akashi");
                PageCountStyle.fontSize = (int)(Screen.height / 12.0f);
                PageCountStyle.wordWrap = true;
                PageCountStyle.alignment = TextAnchor.MiddleCenter;

                Vector2 Sizes = PageCountStyle.CalcSize(new GUIContent((m_nCurrentGoodie + 1).ToString() + "/" + m_nTotalGoodies.ToString()));
                Rect PageCountRect = new Rect { x = Screen.width - Sizes.x - Screen.height / 30.0f, y = Screen.height / 30.0f, width = Sizes.x, height = Sizes.y };
                GUI.Label(PageCountRect, (m_nCurrentGoodie + 1).ToString() + "/" + m_nTotalGoodies.ToString(), PageCountStyle);

                Rect PictureRect;
                // An obtained goodie shows its name and texture; an unobtained one shows a
                // question-mark title and the default icon in the same layout.
                if (m_CurrentGoodie.m_nNumObtained > 0)
                {
                    GUIStyle TitleStyle = new GUIStyle();
                    TitleStyle.font = (Font)Resources.Load("Akashi");
                    TitleStyle.fontSize = (int)(Screen.height / 11.0f);

                    Vector2 TitleSizes = TitleStyle.CalcSize(new GUIContent(m_CurrentGoodie.m_szName));

                    Rect TitleRect = new Rect();
                    TitleRect.x = Screen.width / 2.0f - TitleSizes.x / 2.0f;
                    TitleRect.y = Screen.height / 30.0f;
                    TitleRect.width = TitleSizes.x;
                    TitleRect.height = TitleSizes.y;
                    GUI.Label(TitleRect, m_CurrentGoodie.m_szName, TitleStyle);

                    PictureRect = new Rect();
                    // The picture is a square a third of the screen height wide, centred
                    // horizontally, a fifteenth of the height below the title.
                    PictureRect.width = Screen.height / 3.0f;
                    PictureRect.height = Screen.height / 3.0f;
                    PictureRect.x = (Screen.width - PictureRect.width) / 2.0f;
                    PictureRect.y = TitleRect.y + TitleRect.height + Screen.height / 15.0f;
                    GUI.DrawTexture(PictureRect, m_CurrentGoodie.m_Texture);
                }
                else
                {
                    GUIStyle TitleStyle = new GUIStyle();
                    TitleStyle.font = (Font)Resources.Load("Akashi");
                    TitleStyle.fontSize = (int)(Screen.height / 11.0f);

                    Vector2 TitleSizes = TitleStyle.CalcSize(new GUIContent("??????"));

                    Rect TitleRect = new Rect();
                    TitleRect.x = Screen.width / 2.0f - TitleSizes.x / 2.0f;
                    TitleRect.y = Screen.height / 30.0f;
                    TitleRect.width = TitleSizes.x;
                    TitleRect.height = TitleSizes.y;
                    GUI.Label(TitleRect, "??????", TitleStyle);

                    PictureRect = new Rect();
                    PictureRect.width = Screen.height / 3.0f;
                    PictureRect.height = Screen.height / 3.0f;
                    PictureRect.x = (Screen.width - PictureRect.width) / 2.0f;
                    PictureRect.y = TitleRect.y + TitleRect.height + Screen.height / 15.0f;
                    GUI.DrawTexture(PictureRect, m_DefaultGoodie);
                }

                GUIStyle RateStyle = new GUIStyle();
                RateStyle.font = (Font)Resources.Load("Akashi");
                RateStyle.fontSize = (int)(Screen.height / 20.0f);
                RateStyle.wordWrap = true;
                RateStyle.alignment = TextAnchor.MiddleCenter;

                Rect RateRect = new Rect();
                RateRect.x = Screen.width / 14.0f;
                // The drop chance is shown for every goodie, obtained or not, just below the
                // picture and 6/7 of the width across.
                RateRect.y = PictureRect.y + PictureRect.height + Screen.height / 30.0f;
                RateRect.width = 0.85714287f * Screen.width;
                RateRect.height = Screen.width / 25.0f;
                GUI.Label(RateRect, "Drop Chance: " + m_CurrentGoodie.m_szDropChanceText, RateStyle);

                // The description appears only once the goodie is obtained, and it fills the
                // height left down to the bottom of the screen.
                if (m_CurrentGoodie.m_nNumObtained > 0)
                {
                    GUIStyle DescStyle = new GUIStyle();
                    DescStyle.font = (Font)Resources.Load("Akashi");
                    DescStyle.fontSize = (int)(Screen.width / 20.0f);
                    DescStyle.wordWrap = true;
                    DescStyle.alignment = TextAnchor.MiddleCenter;

                    Rect DescRect = new Rect();
                    DescRect.x = Screen.width / 14.0f;
                    DescRect.y = RateRect.y + RateRect.height + Screen.height / 30.0f;
                    DescRect.width = 0.85714287f * Screen.width;
                    DescRect.height = Screen.height - DescRect.y;
                    GUI.Label(DescRect, m_CurrentGoodie.m_szDescription, DescStyle);
                }
            }

            // The back button is a square in the top-left corner, a fifteenth of the width on each
            // side, and is drawn last so it lies over the page.
            Rect BackButton = new Rect(0, 0, Screen.width / 15.0f, Screen.width / 15.0f);
            if (GUI.Button(BackButton, m_Back, GUIStyle.none))
            {
                // From the grid, back asks for the menu; from the detail view it returns to the
                // grid.
                if (m_CurrentGoodie == null)
                {
                    m_ReturnState = StateTypes.MenuState;
                }
                else
                {
                    m_CurrentGoodie = null;
                    // m_nCurrentGoodie still holds the viewed index, so the grid reopens on that
                    // goodie's page: index 7 with six per page gives page 1, the second page.
                    m_nCurrentPage = m_nCurrentGoodie / (m_nGoodiesPerColumn * m_nGoodiesPerRow);
                }
            }
        }
        
        public override StateTypes Update(float fDelta)
        {
            // Escape asks for the menu even from the detail view, where the back button would only
            // return to the grid.
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                m_ReturnState = StateTypes.MenuState;
            }
            
            // Returns m_Type while the screen stays; any other value is the state requested.
            return m_ReturnState;
        }
        
        public override void Exit()
        {
        }
    }

}
