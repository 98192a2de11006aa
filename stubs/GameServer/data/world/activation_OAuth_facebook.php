<html><head><title>world/activation_OAuth_facebook</title></head><body><h1>world/activation_OAuth_facebook</h1><p><a href="/world/activation_OAuth_facebook.php?close=true">Close</a></p></body></html>
