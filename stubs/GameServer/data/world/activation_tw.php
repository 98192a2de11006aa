<html><head><title>world/activation_tw</title></head><body><h1>world/activation_tw</h1><p><a href="uniwebview://webview?close=true">Close</a></p></body></html>
