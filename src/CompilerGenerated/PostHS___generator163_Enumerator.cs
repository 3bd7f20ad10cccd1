/*
 * Registers a player with a high-score server. It sends the entered email and name, together with
 * SendHS.ma, in a GET query string and waits for the request to finish. It then either shows an
 * error on Feedback2 and enables the quit button, or stores the reply and moves on to the
 * HSChecking scene.
 */
namespace CompilerGenerated {

[System.Serializable]
internal class PostHS___generator163_Enumerator : Boo.Lang.AbstractGeneratorEnumerator, System.Collections.IEnumerator {
    protected string highscoreUrl;
    protected UnityEngine.WWW hsPost;
    protected SendHS self;

    public PostHS___generator163_Enumerator(SendHS self_)
    {
        this.self = self_;
    }

    public override bool MoveNext()
    {
        switch (this._state) {
        case 0:
            this.highscoreUrl = "http://games.highscores.example/turretwars/register_17.asp?";
            // Email and name are URL-escaped before being appended, while ma is appended as it is.
            this.highscoreUrl = Boo.Lang.Runtime.RuntimeServices.op_Addition(this.highscoreUrl, Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("e=", UnityEngine.WWW.EscapeURL(this.self.email.text)), "&ma="), SendHS.ma), "&ln="), UnityEngine.WWW.EscapeURL(this.self.lname.text)));
            this.hsPost = new UnityEngine.WWW(this.highscoreUrl);
            // Yielding the WWW object resumes this coroutine only once the request has completed
            // or failed.
            return this.Yield(1, this.hsPost);
        case 1:
            if (this.hsPost.error != null) {
                this.self.Feedback2.text = "There was a connection error.\nPlease make sure there is an active internet conection\nand try again.";
                this.self.Feedback2.material.color = UnityEngine.Color.yellow;
                this.self.quitButton.guiTexture.enabled = true;
            } else if ((this.hsPost.data.Length < 0x2e) || (this.hsPost.data.Length > 0x3d)) {
                this.self.Feedback2.text = "Wrong email address supplied.\nPlease make sure you have entered the\nright email address and try again.\nIf you believe this is incorrect please contact:\n games@highscores.example";
                this.self.Feedback2.material.color = UnityEngine.Color.yellow;
                this.self.quitButton.guiTexture.enabled = true;
            } else {
                // The reply becomes GameManager.userid. It is cached in PlayerPrefs under hsCache,
                // together with the email under hsEmail and the name under hsName.
                UnityEngine.PlayerPrefs.SetString("hsCache", this.hsPost.data);
                UnityEngine.PlayerPrefs.SetString("hsEmail", this.self.email.text);
                UnityEngine.PlayerPrefs.SetString("hsName", this.self.lname.text);
                GameManager.email = this.self.email.text;
                GameManager.userid = this.hsPost.data;
                UnityEngine.Application.LoadLevel("HSChecking");
            }
            this.Yield(2, null);
            return false;
        default:
            return false;
        }
    }
}

}
