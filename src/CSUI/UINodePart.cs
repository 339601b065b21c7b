/*
 * Drives a paged scroll view with one indicator dot per page and automatic page advance. Init
 * creates the dots under Grid, highlights the first one and hooks the scroll view's drag-start and
 * the centering component's finish callbacks. OnUpdate must be called by the owner each frame; it
 * advances a page every _changeTime seconds while auto-play is on. A drag turns auto-play off, and
 * each finished centering turns it back on, resets the timer and recomputes the current page from
 * the panel's clip offset.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

namespace CSUI
{
    [Serializable]
    public class UINodePart
    {
        public UIGrid Grid;
        public GameObject NodePrefab;
        private UISprite[] _nodes;
        private Transform[] _pages;
        public UIScrollView TargetScrollview;
        public UICenterOnChild CenterChild;
        public float Offset;
        private bool _startAuto=false;
        private float _autoPlayTime=0;
        private int _pageIndex=0;
        private int _nextPage;
        private float _changeTime = 4f;
        public void Init(int nodeCount,Transform[] trans)
        {
            _nodes=new UISprite[nodeCount];
            _pages = trans;
            for (int i = 0; i < nodeCount; i++)
            {
                _nodes[i] = CreateNode();
                _nodes[i].color = new Color32(42, 54, 67, 255);
                
            }
            _pageIndex = 0;
            _startAuto = true;
            // Requires nodeCount of at least one, because dot 0 is indexed directly.
            _nodes[_pageIndex].color = Color.white;
            CenterChild.onFinished = OnFinish;
            TargetScrollview.onDragStarted = DragStart;
        }
        private void DragStart()
        {
            _startAuto = false;
        }
        public void OnUpdate()
        {
            if (_startAuto)
            {
                _autoPlayTime += Time.deltaTime;
                if (_autoPlayTime > _changeTime)
                {
                    ChangePage();
                    _autoPlayTime = 0;
                }
            }
        }

        private void ChangePage()
        {
            _nextPage = 0;
            // Wraps to the first page after the last: with 3 dots, index 2 moves to 0. Only the
            // centering target changes here; _pageIndex is updated later in OnFinish.
            if (_pageIndex == _nodes.Length-1)
            {
                _nextPage = 0;
            }
            else
            {
                _nextPage = _pageIndex+1;
            }
            CenterChild.CenterOn(_pages[_nextPage].transform);
            
        }
        
        private void OnFinish()
        {
            _startAuto=true;
            _autoPlayTime = 0;
            // Offset is the width of one page, so a clip offset x of 600 with Offset 300 gives
            // page 2. The int cast truncates any partial offset.
            _pageIndex =(int)(TargetScrollview.panel.clipOffset.x/Offset);
            for (int i = 0; i < _nodes.Length; i++)
            {
                _nodes[i].color = new Color32(42, 54, 67, 255);
            }
            _nodes[_pageIndex].color = Color.white;
        }

        public UISprite CreateNode()
        {
            UISprite sprite = (Object.Instantiate(NodePrefab)as GameObject).GetComponent<UISprite>();
            sprite.transform.parent = Grid.transform;

            sprite.transform.localScale = Vector3.one;
            return sprite;
        }
    }
}
