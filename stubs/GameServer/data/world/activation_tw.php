<html><head><title>world/activation_tw</title></head><body><h1>world/activation_tw</h1><p><a href="/world/activation_tw.php?close=true">Close</a></p></body></html>
