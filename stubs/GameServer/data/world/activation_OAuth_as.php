<html><head><title>world/activation_OAuth_as</title></head><body><h1>world/activation_OAuth_as</h1><p><a href="/world/activation_OAuth_as.php?close=true">Close</a></p></body></html>
