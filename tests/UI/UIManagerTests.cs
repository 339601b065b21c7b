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
    }
}
