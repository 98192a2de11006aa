<html><head><title>world/activation_as</title></head><body><h1>world/activation_as</h1><p><a href="uniwebview://webview?close=true">Close</a></p></body></html>
