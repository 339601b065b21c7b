using System;
using CSUI.Core;
using UnityEngine;
using Xunit;

namespace Tests.UI
{
    public class UIManagerTests : IDisposable
    {
        public void Dispose()
        {
            EngineHost.Reset();
        }

        [Fact]
        public void NormalWindowHidesTheOneBeforeItAndReturnShowsItAgain()
        {
            // The lobby scene holds the model manager that the windows hide their model through.
            new GameObject("UIModelManager").AddComponent<UIModelManager>();
            // The start scene's language cache stays loaded; windows read their texts through it.
            new GameObject("LanguageCache").AddComponent<LanguageCache>();
            UIManager ui = UIManager.GetInstance();

            ui.ShowWindow(HudType.winWaitRoom_v1);
            UIBaseWindow room = ui.GetGameWindow(HudType.winWaitRoom_v1);
            Assert.NotNull(room);
            Assert.True(room.gameObject.activeSelf);
            Assert.Same(room, ui.curShownNormalWindow);

            ui.ShowWindow(HudType.winMail);
            UIBaseWindow mail = ui.GetGameWindow(HudType.winMail);
            Assert.NotNull(mail);
            Assert.True(mail.gameObject.activeSelf);
            Assert.False(room.gameObject.activeSelf);
            Assert.Same(mail, ui.curShownNormalWindow);

            Assert.True(ui.ReturnWindow());
            Assert.False(mail.gameObject.activeSelf);
            Assert.True(room.gameObject.activeSelf);
            Assert.Same(room, ui.curShownNormalWindow);
        }

        // A text's line breaks, Windows' too, real or escaped, become one marker each (which GetText makes a line break again).
        [Fact]
        public void EachLineBreakOfATextBecomesOneMarker()
        {
            Assert.Equal("a#nb#nc#nd", LanguageManager.ReplaceNewLine("a\r\nb\nc\rd"));
            Assert.Equal("a#nb#nc", LanguageManager.ReplaceNewLine(@"a\r\nb\nc"));
        }

        // A vertical slide begun to a place (left, right, bottom) keeps the top's offset the widget holds.
        [Fact]
        public void AVerticalSlideBegunToAPlaceKeepsTheTopOffset()
        {
            GameObject panel = new GameObject("Panel");
            UIWidget widget = panel.AddComponent<UIWidget>();
            Transform root = new GameObject("Root").transform;
            widget.leftAnchor.Set(root, 0f, 10f);
            widget.rightAnchor.Set(root, 1f, 20f);
            widget.bottomAnchor.Set(root, 0f, 30f);
            widget.topAnchor.Set(root, 1f, 40f);
            UIAnimation slide = panel.AddComponent<UIAnimation>();
            slide.MovementDir = UIAnimation.Movement.Vertical;
            slide.from = new Vector4(10f, 20f, 30f, 40f);
            EngineHost.RunFrames(1);
            UIAnimation.Begin(panel, 0f, new Vector3(10f, 20f, 50f));
            Assert.Equal(50, widget.bottomAnchor.absolute);
            Assert.Equal(40, widget.topAnchor.absolute);
        }

        // The height show animation of a widget scaled 2 ends at the widget's own scale.
        [Fact]
        public void TheHeightShowAnimationEndsAtTheWidgetsOwnScale()
        {
            GameObject label = new GameObject("Label");
            label.AddComponent<UIWidget>();
            label.transform.localScale = new Vector3(2f, 2f, 2f);
            UIShowAnimScaleHeight show = label.AddComponent<UIShowAnimScaleHeight>();
            show.scaleForm = new Vector3(2f, 0f, 2f);
            show.dur = 0.1f;
            show.Play();
            EngineHost.RunFrames(10);
            Assert.Equal(new Vector3(2f, 2f, 2f), label.transform.localScale);
        }

        // The Vietnamese logo, its target left unset, places its own object at the screen's top right.
        [Fact]
        public void TheVietnameseLogoWithNoTargetPlacesItself()
        {
            Language language = LanguageManager.CurrentLanguage;
            LanguageManager.CurrentLanguage = Language.viVn;
            try
            {
                GameObject logo = new GameObject("Logo");
                UIWidget widget = logo.AddComponent<UIWidget>();
                widget.width = 200;
                widget.height = 100;
                logo.AddComponent<NGUI18Logo>();
                EngineHost.RunFrames(1);
                // The 1280x720 screen is 1136 x 1280 / 1278 wide in the 640 high design.
                Assert.Equal(-(200 - 1136f * 1280f / 1278f) * 0.5f, logo.transform.localPosition.x, 2);
                Assert.Equal(270f, logo.transform.localPosition.y, 2);
            }
            finally
            {
                LanguageManager.CurrentLanguage = language;
            }
        }

        // Once the fight screen is gone, a hit no longer moves its hit marker back into view.
        [Fact]
        public void AHitAfterTheFightScreenIsGoneLeavesItsMarker()
        {
            new GameObject("__EventNotify").AddComponent<EventNotify>();
            UIFightBase fight = new GameObject("UIFightBase").AddComponent<UIFightBase>();
            fight.behit = new UIFight.Part.BeHit();
            fight.behit.root = new GameObject("BeHit");
            fight.behit.Init();
            UnityEngine.Object.Destroy(fight.gameObject);
            EngineHost.RunFrames(1);
            fight.behit.Hide();
            EventNotify.Broadcastmsg<float>((ushort)MessageID.BeHitShow, 30f);
            Assert.Equal(10000f, fight.behit.root.transform.localPosition.x);
        }
    }
}
